/*
 * Swaps a Stage1 texture on the attached SmoothMoves BoneAnimation while a key is held: A passes
 * layer1_1 then layer1_2 to SwapTexture, and Z passes them reversed.
 */
using UnityEngine;
using SmoothMoves;

public class testcloud : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            BoneAnimation ba = (BoneAnimation)GetComponent("BoneAnimation");
            ba.SwapTexture("Stage1", "layer1_1", "Stage1", "layer1_2");
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            BoneAnimation ba = (BoneAnimation)GetComponent("BoneAnimation");
            ba.SwapTexture("Stage1", "layer1_2", "Stage1", "layer1_1");            
        }
    }       
}
