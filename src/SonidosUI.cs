/*
 * Each call finds the object at /Sonidos/GUI_In or /Sonidos/GUI_Out by path and plays its
 * AudioSource. Nothing happens if that object is not found.
 */
using UnityEngine;

public class SonidosUI : MonoBehaviour
{
    public void SonidosGUI_In()
    {
        GameObject soundsGObject = null;
        soundsGObject = GameObject.Find("/Sonidos/GUI_In");

        if(soundsGObject != null)
        {
            soundsGObject.GetComponent<AudioSource>().Play();
        }
    }

    public void SonidosGUI_Out()
    {
        GameObject soundsGObject = null;
        soundsGObject = GameObject.Find("/Sonidos/GUI_Out");

        if(soundsGObject != null)
        {
            soundsGObject.GetComponent<AudioSource>().Play();
        }
    }
}
