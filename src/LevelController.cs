using UnityEngine;

/// <summary>
/// All callbacks here are empty, so attaching this component changes nothing.
/// </summary>
public class LevelController : MonoBehaviour
{
    // Use this for initialization



    void Awake()
    {

    }
    void Start()
    {


    }
    // Update is called once per frame
    void Update()
    {


    }



}
