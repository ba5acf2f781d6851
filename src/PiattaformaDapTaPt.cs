using UnityEngine;

/// <summary>
/// Moves back and forth between currentPosition1 and currentPosition2, judged by the collider's x.
/// When direzione is 1 it moves along velocity, when 0 against it.
/// </summary>
public class PiattaformaDapTaPt : MonoBehaviour
{
    public GameObject currentPosition1;
    public GameObject currentPosition2;
    /// <summary>
    /// direzione starts at 0, so the first movement is along -velocity.
    /// </summary>
    int direzione;
    public Collider2D collider;
    GameObject player;
    public LayerMask mappa;
    public Vector3 velocity;
    public float lunghezza;

    void Start()
    {
     	player = GameObject.FindGameObjectWithTag("Gamer");
    }

    void FixedUpdate()
    {
    if(collider.transform.position.x < currentPosition1.transform.position.x)
    {
    	direzione = 1;
    	transform.position += velocity * Time.deltaTime;
    }
    else if( direzione == 1)
    {
    transform.position += velocity * Time.deltaTime;
    }
    if(collider.transform.position.x > currentPosition2.transform.position.x)
    {
    	direzione = 0;
    }
    if(direzione == 0)
    {
    	transform.position += -velocity * Time.deltaTime;
    }
    }




    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Gamer")
        {
            collision.collider.transform.SetParent(transform);
        }
      // When the upward ray hits mappa, any touching collider is parented, not only the player.
      if (Physics2D.Raycast(transform.position, Vector2.up, lunghezza, mappa))
     {
     collision.collider.transform.SetParent(transform);
     }
    }
     void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Gamer")
        {
         collision.collider.transform.SetParent(null); 
        }
    }
}
