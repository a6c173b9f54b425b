/*
 * Hosts coroutines for callers through StartCoroutine; DestroyCoroutine destroys the whole
 * GameObject, which also stops coroutines running on it.
 */
using UnityEngine;
using System.Collections;

public class CoroutineScript : MonoBehaviour{       
    //协程生成
    public Coroutine CreateCoroutine(IEnumerator routine)
    {
       return StartCoroutine(routine);
    }

    //协同程序销毁
    public  void DestroyCoroutine()
    {
        Destroy(this.gameObject);
    }
}
