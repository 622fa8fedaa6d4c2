using UnityEngine;

public class ImgTextAnimControllers : MonoBehaviour
{
    /// <summary>
    /// Destroys the parent, which removes the whole label object.
    /// </summary>
    void OnDestroyAnimate()
    {
        Destroy(gameObject.transform.parent.gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
