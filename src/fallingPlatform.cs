/*
 * Moves a child transform back and forth between its start position and transformB's local
 * position. The target flips each time an object tagged "Gamer" lands on the platform or leaves
 * it. While the player touches the platform, it is parented to the child so it rides along.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fallingPlatform : MonoBehaviour
{

    private Vector3 posA;
    private Vector3 posB;

    private Vector3 nextPos;

    public Transform childTransform, transformB;

    private float tempoDiAttesa;

    public float velocita;

    int x = 3;

    // Start is called before the first frame update
    void Start()
    {
        posA = childTransform.localPosition;
        posB = transformB.localPosition;
        nextPos = posB;

        // Flips nextPos from posB back to posA, so the platform stays at its start until it is
        // first touched.
        MoveBack();

    }

    void Move()
    {
        childTransform.localPosition = Vector3.MoveTowards(childTransform.localPosition, nextPos, velocita * Time.deltaTime);
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }


    void OnCollisionEnter2D(Collision2D other)
    {

        if(other.gameObject.tag == "Gamer")
        {
            MoveBack();
            other.collider.transform.SetParent(childTransform);
        }
    }
    void OnCollisionExit2D(Collision2D other)
    {

        if(other.gameObject.tag == "Gamer")
        {
            MoveBack();
            other.collider.transform.SetParent(null);
        }
    }

void MoveBack()
    {
        
        nextPos = (nextPos == posA) ? posB : posA;
        
    }

    public IEnumerator Stasi(){
        velocita = 0;
        tempoDiAttesa = Random.Range(1.5f, 4f);
        yield return new WaitForSeconds(tempoDiAttesa);
        // Integer Random.Range excludes its upper bound, so the new speed is 3, 4 or 5.
        velocita = Random.Range(3,6);
    }


 

}
