/*
 * Shows one name, and optionally a sprite, on a UI item and remembers its id. Callers read the id
 * back to compare a chosen answer with the question.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImgItemS : MonoBehaviour
{
    [SerializeField] private Text nameT;
    [SerializeField] private Image spriteImg;

    string id;

    void Start()
    {

    }

    public void Init(string newname, string newid, Sprite sp)
    {
        id = newid;
        nameT.text = newname;
        spriteImg.sprite = sp;
    }

    public void Init(string newname, string newid)
    {
        id = newid;
        nameT.text = newname;
    }

    public string GetID()
    {
        return id;
    }

    public string GetName()
    {
        return nameT.text;
    }
}
