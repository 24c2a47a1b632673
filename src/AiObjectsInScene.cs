/*
 * Switches a group of creatures on and off by whether the group's own position is near the main
 * camera's view. Awake records the direct children and allows the check only after two seconds;
 * from then on LateUpdate runs it each frame while the game state is GAME_START. CheckIfEmpty lets
 * the group remove itself once all its members are gone.
 */
using UnityEngine;
using System.Collections;

public class AiObjectsInScene : MonoBehaviour
{
    /// <summary>
    /// Direct children captured once in Awake; later children are not added, and destroyed ones
    /// stay as entries that compare equal to null.
    /// </summary>
    public GameObject[] mg_aiObjArray;
    private bool mb_enableScript;

    /// <summary>
    /// Starts true, so the first out-of-view check deactivates the members; only changes of state
    /// touch the children.
    /// </summary>
    bool isAwake = true;
    // Use this for initialization
    void Awake()
    {
        mg_aiObjArray = new GameObject[transform.childCount];
        mb_enableScript = false;
        int index = 0;
        foreach (Transform child in transform)
        {
            mg_aiObjArray[index] = child.gameObject;
            index++;
        }

        StartCoroutine(EnableScriptCall(2f));
    }

    void Start()
    {

    }

    void LateUpdate()
    {
        if (StaticVariables.mGameState == eGAME_STATE.GAME_START)
        {
            if (mb_enableScript)
            {
                AiObjVisiblity();
            }
        }
    }

    public void AiObjVisiblity()
    {
        if (StaticVariables.mGameState == eGAME_STATE.GAME_START)
        {
            if (mb_enableScript)
            {
                Vector3 objPos = Camera.main.WorldToViewportPoint(transform.position);
                // z > 0 means in front of the camera; x and y between -1 and 2 allow one full
                // screen width and height beyond each edge. A viewport x of 1.5 keeps the group
                // active, while 2.1 switches it off.
                if (objPos.z > 0 && objPos.x > -1 && objPos.x < 2 && objPos.y > -1 && objPos.y < 2)
                {
                    if (!isAwake)
                    {
                        isAwake = true;
                        for (int i = 0; i < mg_aiObjArray.Length; i++)
                        {
                            if (mg_aiObjArray[i] != null)
                            {
                                mg_aiObjArray[i].SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    if (isAwake)
                    {
                        isAwake = false;
                        for (int i = 0; i < mg_aiObjArray.Length; i++)
                        {
                            if (mg_aiObjArray[i] != null)
                            {
                                mg_aiObjArray[i].SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// SharkHandler sends this when it eats a member. The member leaves at the end of that frame,
    /// so the group counts its children on the next one and goes once none is left.
    /// </summary>
    public void CheckIfEmpty()
    {
        StartCoroutine(RemoveIfEmpty());
    }

    IEnumerator RemoveIfEmpty()
    {
        yield return null;
        if (transform.childCount == 0)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator EnableScriptCall(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        mb_enableScript = true;
    }
}
