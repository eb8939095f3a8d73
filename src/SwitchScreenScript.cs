/*
 * On start, sets the loading scene marker and loads Scene1.
 */
using UnityEngine;

public class SwitchScreenScript : MonoBehaviour
{

    void Start()
    {
        Constants.Current_Scene = Constants.Android_Scene.LOADING;
        Application.LoadLevel("Scene1");
    }

    void Update()
    {
        
    }
}
