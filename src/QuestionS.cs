/*
 * Loads the question list from a JSON text asset and hands out random entries. Init must run
 * before GetQuestion. Each listQ element supplies an id, a name and an sid index into the sprite
 * list.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SimpleJSON;

public class QuestionS : MonoBehaviour
{
    [SerializeField] private List<Sprite> spritePrincess;
    [SerializeField] TextAsset lq;      //all possible questions

    string qs;                                      //json data from TextAsset
    List<PrincessDataS>
        questions = new List<PrincessDataS>();    //all possible questions

    public void Init()
    {
        getQuestionJson();

        initQuestions();
    }

    void getQuestionJson()
    {
        StreamReader r = new StreamReader(new MemoryStream(lq.bytes));
        qs = r.ReadToEnd();
    }

    void initQuestions()
    {
        //for json
        var simpleJson = SimpleJSON.JSON.Parse(qs);
        Debug.Log("count: "+simpleJson["listQ"].Count);
        for(int i=0;i<simpleJson["listQ"].Count;i++)
        {
            // sid must be a valid index into spritePrincess, or loading throws.
            PrincessDataS p = new PrincessDataS(simpleJson["listQ"][i]["id"].Value, simpleJson["listQ"][i]["name"].Value, spritePrincess[simpleJson["listQ"][i]["sid"].AsInt]);
            questions.Add(p);
        }
    }

    public PrincessDataS GetQuestion()
    {
        // Integer Random.Range excludes the upper bound, so every index can be picked and
        // questions can repeat.
        return questions[Random.Range(0, questions.Count)];
    }
}
