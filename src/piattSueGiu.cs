/*
 * Moves a child transform back and forth between two local points, PositionA and transformB,
 * starting toward transformB. When the child gets within 0.1 units of its target, it pauses for
 * tempoDiAttesa seconds and then heads for the other end. Objects tagged Gamer are parented to the
 * child on contact so they ride with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class piattSueGiu : MonoBehaviour
{



    private Vector3 posA;
    private Vector3 posB;
    private Vector3 nextPos;
    public Transform childTransform;
    public Transform transformB;
    public Transform PositionA;

    [SerializeField]
    public float velocita;

    [SerializeField]
    private float VecchiaVelocita;

    public float tempoDiAttesa;

    // Start is called before the first frame update
    private void Start()
    {
        // This is the speed restored after each pause. Changing velocita later in play does not
        // update it.
        VecchiaVelocita = velocita;
        posA = PositionA.localPosition;
        posB = transformB.localPosition;
        nextPos = posB;
    }

    void Move()
    {
        // MoveTowards never overshoots, so with speed 0 during a pause the child stays where it
        // is.
        childTransform.localPosition = Vector3.MoveTowards(childTransform.localPosition, nextPos, velocita * Time.deltaTime);

        if (Vector3.Distance(childTransform.localPosition, nextPos) <= 0.1f)
        {
        	// The target is swapped in the same frame the pause starts. On the next frame the
        	// distance is large again, so only one pause coroutine starts per arrival.
        	StartCoroutine(Stasi());
            MoveBack();
            
        }
    }

    void Update()
    {
        Move();
    }
  private void OnCollisionEnter2D(Collision2D other)
  {
      if (other.gameObject.tag == "Gamer")
      {
          other.collider.transform.SetParent(childTransform);

      }
  }

  private void OnCollisionExit2D(Collision2D other)
  {
      if (other.gameObject.tag == "Gamer")
      {
          other.collider.transform.SetParent(null);


      }
  }

    void MoveBack()
    {
        // Whatever the current target is, except exactly posA, the next target becomes posA; so
        // the child alternates between the two ends.
        nextPos = nextPos != posA ? posA : posB;
    }
    public IEnumerator Stasi()
    {
    	velocita = 0f;
    	yield return new WaitForSeconds(tempoDiAttesa);
    	velocita = VecchiaVelocita;
    }
}
