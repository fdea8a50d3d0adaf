/*
 * Pulses this object's scale by looping along aCurve. step rises by scaleSpeed per second and
 * wraps to 0 at 1, so a speed of 0.5 gives a two-second cycle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class buttonscriot : MonoBehaviour
{
    [Range(0.25f, 5f)]
    public float scaleSpeed = 0.24f;
    public AnimationCurve aCurve;


    private Transform _transform;
    private float step;
    private float objScale;


    void Start()
    {
        _transform = GetComponent<Transform>();
    }

    void Update()
    {
        step += scaleSpeed * Time.deltaTime;
        objScale = aCurve.Evaluate(step);
        _transform.localScale = new Vector2(objScale, objScale);

        if (step >= 1)
        {
            step = 0;
        }
    }

}
