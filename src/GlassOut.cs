/*
 * When an object tagged InGlassWater enters this trigger, its Rigidbody2D gravity scale becomes 1.
 */
using UnityEngine;

public class GlassOut : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "InGlassWater")
        {
            col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
