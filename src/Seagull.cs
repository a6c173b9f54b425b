/*
 * Pooled object that Play resets to its parent's origin and then moves along its own up axis at
 * speed units per second, until DoDespan stops it and returns it to the pool.
 */
using UnityEngine;


public class Seagull : MonoBehaviour
{

    bool isMove;
    public float speed = 1;

    private void OnReset()
    {
        transform.localPosition = Vector3.zero;
    }

    public void Play()
    {
        OnReset();
        isMove = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            transform.Translate(Vector3.up * Time.deltaTime * speed, Space.Self);
        }
    }

    public void DoDespan()
    {
        isMove = false;
        PoolManager.instance.poolPrefab.DoDeSpawn(transform);
    }
}
