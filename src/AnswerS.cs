/*
 * Creates the answer buttons and, each round, fills them with names from a JSON list so that the
 * question's id appears among them. Init must run first: it sizes the button count from the game
 * mode, parses the list and spawns the buttons. SetAnswers deals from a fresh copy of the list and
 * removes each entry it uses, so names do not repeat within a round. A click records the chosen
 * item and asks the game manager to check it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; //for raycast GUI
using SimpleJSON;

public class AnswerS : MonoBehaviour
{
    [SerializeField] private Image answerIPref;
    [Space]
    [SerializeField] private TextAsset asT;
    PrincessDataS princessDTemp;            //temp question data var

    string ans;
    List<PrincessDataS>
        answers = new List<PrincessDataS>();  //all possible answers
    List<PrincessDataS>
        ansTemp = new List<PrincessDataS>();  //all possible answers, temp list

    List<RaycastResult> hits = new List<RaycastResult>();
    [Space]
    [SerializeField] private int totIAnswer = 3;

    ImgItemS imgITemp;              //picked answer

    public void Init()
    {
        InitAnswerICount();

        getAnswerJson();

        initAnswers();

        initAnswerItem();
    }

    void InitAnswerICount()
    {
        if(GlobalVarS.Instance.modeGame==0)
        {
            totIAnswer = 3;
        }
        else if(GlobalVarS.Instance.modeGame == 1)
        {
            totIAnswer = 6;
        }
        else
        {
            totIAnswer = 8;
        }
    }

    void getAnswerJson()
    {
        StreamReader r = new StreamReader(new MemoryStream(asT.bytes));
        ans = r.ReadToEnd();
    }

    void initAnswers()
    {
        //for json
        var simpleJson = SimpleJSON.JSON.Parse(ans);
        Debug.Log("count: " + simpleJson["listA"].Count);
        for (int i = 0; i < simpleJson["listA"].Count; i++)
        {
            PrincessDataS p = new PrincessDataS(simpleJson["listA"][i]["id"].Value, simpleJson["listA"][i]["name"].Value);
            answers.Add(p);
        }
    }

    void initAnswerItem()
    {
        for (int i = 0; i < totIAnswer; i++)
        {
            GameObject go = Instantiate(answerIPref.gameObject, transform);

            // Copied per iteration so each listener captures its own button index.
            int id = i;
            Button b = go.GetComponent<Button>();
            b.onClick.AddListener(() => Click(id));
        }
    }

    public void SetAnswers(string idQuestion)
    {
        ansTemp.Clear();
        // Copying the full list each round lets dealt entries be removed without shrinking
        // answers.
        ansTemp = new List<PrincessDataS>(answers); //reset temp data

        bool isInserted = false;

        for (int i = 0; i < totIAnswer; i++)
        {
            int n = i + 1;
            // Answer items are read from child i + 1, skipping child 0; Click uses the same
            // offset.
            ImgItemS io = transform.GetChild(n).GetComponent<ImgItemS>();

            int r = Random.Range(0, ansTemp.Count);

            //if current temp data is equal with idQuestion
            if (idQuestion == ansTemp[r].ID)
            {
                if (!isInserted)
                {
                    isInserted = true;
                    SetShape(io, ansTemp[r], r);
                }
            }
            //if current is the last object
            else if (n == totIAnswer)
            {
                // On the last button the question's own entry is forced in if no earlier button
                // took it.
                if (!isInserted)
                {
                    isInserted = true;
                    princessDTemp = GetQuestionByID(idQuestion);
                    // Its index is looked up in the copy so that SetShape removes that entry, not
                    // the random one.
                    SetShape(io, princessDTemp, GetQuestionIndexByID(idQuestion));
                }
                else
                {
                    SetShape(io, ansTemp[r], r);
                }
            }
            else
            {
                // Integer Random.Range excludes 10, so values 6 to 9 place the answer early: a 4
                // in 10 chance on each earlier button.
                int random = Random.Range(0, 10);
                if (random > 5)
                {
                    if (!isInserted)
                    {
                        isInserted = true;
                        princessDTemp = GetQuestionByID(idQuestion);
                        SetShape(io, princessDTemp, GetQuestionIndexByID(idQuestion));
                    }
                    else
                    {
                        SetShape(io, ansTemp[r], r);
                    }
                }
                else
                {
                    SetShape(io, ansTemp[r], r);
                }
            }
        }
    }

    /// <summary>
    /// Removes index id from ansTemp, so callers must pass the index the shown entry holds there.
    /// </summary>
    void SetShape(ImgItemS aw, PrincessDataS sd, int id)
    {
        aw.Init(sd.Name, sd.ID);
        ansTemp.RemoveAt(id);
    }

    int GetQuestionIndexByID(string id)
    {
        for (int i = 0; i < ansTemp.Count; i++)
        {
            if (id == ansTemp[i].ID)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Searches only the remaining copy and returns null once the id has been dealt or is absent.
    /// </summary>
    public PrincessDataS GetQuestionByID(string id)
    {
        for (int i = 0; i < ansTemp.Count; i++)
        {
            if (id == ansTemp[i].ID)
            {
                return ansTemp[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Stores the clicked item first, because CheckAnswer reads it back through GetAnswerID.
    /// </summary>
    void Click(int i)
    {
        int n = i + 1;
        imgITemp = transform.GetChild(n).GetComponent<ImgItemS>();

        GameM.Instance.CheckAnswer();
    }

    public string GetAnswerID()
    {
        return imgITemp.GetID();
    }
}
