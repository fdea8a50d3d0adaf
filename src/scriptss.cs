using UnityEngine;
using UnityEngine.UI;

public class scriptss : MonoBehaviour {
    /// <summary>
    /// Seconds before img appears.
    /// </summary>
    public float Timer = 6;
    public GameObject img;
    // Use this for initialization
    void Start()
    {
        img.SetActive(false);
            }

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;
        Debug.Log(Timer);
        // Once below zero the image stays shown, and Timer keeps falling every frame.
        if( Timer < 0)
        {
            img.SetActive(true);
        }
    }

}
