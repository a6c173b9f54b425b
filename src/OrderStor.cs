/*
 * Start raises this object's own Canvas, or failing that its particle renderer, to one
 * sortingOrder above targetCanvas, so order 5 becomes 6. The Canvas is checked first, and
 * targetCanvas must be assigned.
 */
using UnityEngine;

public class OrderStor : MonoBehaviour {

    public Canvas targetCanvas;

    ParticleSystem particle;

    Canvas localCanvas;

    void Awake()
    {
    }

    void Start()
    {
        localCanvas = transform.GetComponent<Canvas>();

        particle = transform.GetComponent<ParticleSystem>();

        if (localCanvas != null)
        {
            localCanvas.sortingOrder = targetCanvas.sortingOrder + 1;
        }
        else if (particle != null)
        {
            particle.GetComponent<Renderer>().sortingOrder = targetCanvas.sortingOrder + 1;
        }
        
    }

	
    
}
