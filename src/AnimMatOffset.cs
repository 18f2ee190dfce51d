/*
 * Scrolls the image material's main texture diagonally, half a unit per second on both axes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimMatOffset : MonoBehaviour
{
    [SerializeField] Image img;

    float speed;
    void Start()
    {

    }

    void Update()
    {

        speed += Time.deltaTime * 0.5f;
        img.material.SetTextureOffset("_MainTex", new Vector2(speed, speed));
    }
}
