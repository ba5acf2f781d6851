/*
 * Turns an object into a one-shot exit portal. When the Gamer-tagged player collides with it, a
 * coroutine stops the idle particle effect, moves the player to a point beside the exit sign, and
 * plays a victory effect there for 1.5 seconds. On level 8 it also runs the same camera switch
 * again for the current camera slot. Start must run first, because it caches the player and this
 * object's collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortaleVittoria : MonoBehaviour
{
	GameObject player;
	public ParticleSystem portale;
	public ParticleSystem portaleVittoria;
	public GameObject cartelloExit;
	Transform rotazione;
	private Collider2D collider;
    // Start is called before the first frame update
    void Start()
    {
    	player = GameObject.FindGameObjectWithTag("Gamer");
        collider = GetComponent<Collider2D>();
    }
     private IEnumerator UtilizzoPortale()
    {
    portale.Stop();
    // The effect is placed 2 units left of and 0.4 units above the exit sign. The player is then
    // moved to that same point.
    portaleVittoria.transform.position = new Vector2(cartelloExit.transform.position.x - 2f , cartelloExit.transform.position.y +0.4f);
    player.transform.position = portaleVittoria.transform.position;
    if(Currentlevel.Istance.CurrentLevel == 8)
    {
      // Only slots 1 to 4 are handled; any other value leaves the camera as it is.
      switch (SwitchCam.Istance.current)
       {
          case 1:
            SwitchCam.Istance.Current1();
            break;
          case 2:
            SwitchCam.Istance.Current2();
            break;
          case 3:
            SwitchCam.Istance.Current3();
            break;
          case 4:
            SwitchCam.Istance.Current4();
            break;
      }
    }
    portaleVittoria.Play();
    // After this, the collider stops producing collisions, so later touches do not start the
    // portal again.
    collider.isTrigger = true;
    yield return new WaitForSeconds(1.5f);
    portaleVittoria.Stop();
	}
	private void OnCollisionEnter2D(Collision2D collision)
   	 {
    if(collision.gameObject.tag == "Gamer")
    {
    	StartCoroutine(UtilizzoPortale());
    }

   	 }
}
