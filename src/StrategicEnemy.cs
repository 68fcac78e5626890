/*
 * Moves an enemy between cover points named "point0" to "point2". Start turns off AggressiveEnemy
 * and Enemy_Main_AI, then picks the nearest point more than 0.5 units away. Update sends the enemy
 * there through EnemyLife.AIpath and, once within 0.5 units, faces the player and calls Fire. Fire
 * runs a timed loop: stand and fire 5 s, squat 1 s, look around 3 s, stand 0.95 s, then Fire
 * again. When ChangeCover reaches 2, Takecover renames the current point to "taken" so the next
 * scan skips it, and 5 s later Start runs again to choose another point.
 */
using UnityEngine;
using System.Collections;

public class StrategicEnemy : MonoBehaviour {
    public GameObject[] cover;
    public GameObject Player;
    GameObject takenCover;
    Transform destination;
    float Distance;
    float NearDistance;
    /// <summary>
    /// Counts Fire calls since the last cover change.
    /// </summary>
    int ChangeCover;
    int IndexOfPresentCover;
    int arrayindex;
    bool firsttime=true;
    int check;
    bool Firecheck=true;
    /// <summary>
    /// True only until the first Takecover. After that, Start keeps the two-slot array Takecover
    /// made instead of making a three-slot one.
    /// </summary>
    bool changeSizeOfCover = true;
    /// <summary>
    /// Point index left out of the next scan. The value 5 lies outside 0 to 2, so the first scan
    /// excludes nothing.
    /// </summary>
    int IndexOfPresentCoverCheck = 5;
    string takenCoverName;
    /// <summary>
    /// Inclusive upper bound of the scan, so points 0, 1 and 2 are checked.
    /// </summary>
    int checkTimes =2;
	// Use this for initialization

    void Start()
    {
        gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
        gameObject.GetComponent<AggressiveEnemy>().enabled = false;
        gameObject.GetComponent<Enemy_Main_AI>().StopAllCoroutines();
        gameObject.GetComponent<Enemy_Main_AI>().enabled = false;
        if(changeSizeOfCover)
        {
            cover = new GameObject[3];
        }
        print("outofloop");
        // Scans point0 to point2 by name; a point renamed "taken" is not found and is passed over.
        NearDistance = float.MaxValue;
        // The nearest point more than 0.5 units away wins. With point0 at 4, point1 at 2.5 and
        // point2 at 7 units, destination ends as point1 and IndexOfPresentCover as 1.
        for(check=0;check<=checkTimes;check++)
         {
             if(check!=IndexOfPresentCoverCheck && GameObject.Find("point" + check) != null)
             {
                 print(check);
                 cover[arrayindex] = GameObject.Find("point" + check);
                 Distance = Vector3.Distance(cover[arrayindex].transform.position, transform.position);
                 if (Distance > 0.5)
                 {
                      if(check==0)
                      {
                          NearDistance = Distance;
                          destination = cover[arrayindex].transform;
                          IndexOfPresentCover = check;
                      }
                      else if(NearDistance>Distance)
                      {
                          NearDistance = Distance;
                          destination = cover[arrayindex].transform;
                          IndexOfPresentCover = check;
                      }
                 }
                 // Advances once per point found, whether or not it became the destination;
                 // Takecover resets it to 0.
                 ++arrayindex;
             }
         }
        print(IndexOfPresentCover);
     
        // Reset so Update walks to the new point and can call Fire again on arrival.
        firsttime = true;
        Firecheck = true;
        
    }
	// Update is called once per frame
	void Update () {
    
        // The 0.5-unit arrival radius matches the minimum distance a point needs in Start to be
        // chosen.
        if (Vector3.Distance(destination.position, transform.position) > 0.5f)
        {
            if (firsttime)
            {
                GetComponent<Animation>().Play("Run");
                transform.LookAt(destination);
                EnemyLife.AIpath.SetDestination(destination.position);
                if (transform.position.x == destination.transform.position.x)
                {
                    if (transform.position.x == destination.transform.position.x)
                    {
                        firsttime = false;
                    }
                }
            }
        }
        else
        {
            transform.LookAt(Player.transform);
            // Firecheck stops Update from calling Fire every frame. After the first call, the
            // coroutine chain calls Fire again itself.
            if (Firecheck)
            {
                Fire();
            }
        }
	}
    void Fire()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play("Fire_standing");
	    Firecheck = false;
        // ChangeCover is 0 on the first Fire and 2 on the third, which triggers a change.
        // Takecover resets it to 0 and the increment below makes it 1, so later changes come on
        // every second Fire.
        if (ChangeCover == 2)
        { 
            print("Change");
            // The enemy keeps its firing animation for 5 seconds before BeforeChangingWait reruns
            // Start to pick a new point.
            Takecover();
            StartCoroutine(BeforeChangingWait());
        }
        else
        {
            StartCoroutine(StandWait());
        }
        ++ChangeCover;
        
    }

    IEnumerator StandWait()
    {
        yield return new WaitForSeconds(5.0f);
        Sitting();
    }
    void Sitting()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        GetComponent<Animation>().Play("From_standing_to_squat");
        StartCoroutine(SittingWait());
    }
    IEnumerator SittingWait()
    {
        yield return new WaitForSeconds(1.0f);
        Sit();
    }
    void Sit()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play("LookingAround_Squat");
        StartCoroutine(SitWait());
    }
    IEnumerator SitWait()
    {
        yield return new WaitForSeconds(3.0f);
        Standing();
    }
    void Standing()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        GetComponent<Animation>().Play("From_squat_to_standing");
        StartCoroutine(StandingWait());
    }
    IEnumerator StandingWait()
    {
		yield return new WaitForSeconds (0.95f);
		Fire ();
    }
    IEnumerator BeforeChangingWait()
    {
       
        yield return new WaitForSeconds(5.0f);
        print("TimetoChange");
        Start();
    }
    void Takecover()
    {
        // The current index is remembered so the next scan skips it as well as the renamed point.
        IndexOfPresentCoverCheck = IndexOfPresentCover;
        ChangeCover = 0;
        changeSizeOfCover = false;
        // Each case gives the previously taken point its old name back before renaming the new
        // one. Moving from point1 to point2 leaves point1 named "point1" again and point2 named
        // "taken".
        switch (destination.gameObject.name)
        {
            case "point0":
                if (takenCover != null)
                {
                    takenCover.name = takenCoverName;
                }
                takenCoverName = "point0";
                destination.gameObject.name = "taken";
                takenCover = destination.gameObject;
                arrayindex = 0;
                // Two slots, since one of the three points is left out of the next scan.
                cover =new GameObject[2];
               break;
            case "point1":
                if (takenCover != null)
                {
                    takenCover.name = takenCoverName;
                }
                takenCoverName = "point1";
                destination.gameObject.name = "taken";
                takenCover = destination.gameObject;
                arrayindex = 0;
                cover = new GameObject[2];
                break;
             case "point2":
                if (takenCover != null)
                {
                    takenCover.name = takenCoverName;
                }
                takenCoverName = "point2";
                destination.gameObject.name = "taken";
                takenCover = destination.gameObject;
                arrayindex = 0;
                cover = new GameObject[2];
                break;
        }
      
        
    }
}
