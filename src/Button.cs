/*
 * Draws a screen-centered button every GUI pass and, when clicked, dispatches a "click" event
 * carrying "hello".
 */
using UnityEngine;

public class Button : EventDispatcher {

    public float w = 150, h = 50;

    public static Button instance = null;
    void Awake()
    {
        instance = this;
    }

    void OnGUI()
    {
        Rect rect = new Rect((Screen.width-w)/2, (Screen.height-h)/2,w,h);
        if(GUI.Button(rect,"click me")){
            dispatch("click", "hello");
        }
    }
}
