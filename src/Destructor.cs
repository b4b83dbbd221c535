using UnityEngine;

public class Destructor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Debug.Break();
        } else
        {
            // Player contact pauses the Editor through Debug.Break. Any other entering object is
            // destroyed.
            Destroy(other.gameObject);
        }
        
    }
        
    
}
