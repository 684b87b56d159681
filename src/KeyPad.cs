/*
 * Checks a four-digit keypad code entered through ButtonPress, which appends digits to the shared
 * static sequence. Each frame, Update shows the entered digits as asterisks. Once four digits are
 * in, it compares them in order with answer. A mismatch clears the sequence and shows the wrong
 * message. A match swaps the backgrounds, hides the keypad, shows the level-complete object and
 * raises GameData.level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

public class KeyPad : MonoBehaviour
{
    public static LinkedList<int> sequence;
    public int[] answer;
    bool correctCode;
    public GameObject background;
    public GameObject backgroundAfterSolution;

    public GameObject doorHandle;
    public GameObject levelComplete;


    public GameObject wrong;

    public Text number1;
    public Text number2;
    public Text number3;
    public Text number4;


    Animation anim;
    void Start()
    {
        // The field is static, so creating the list here discards digits left from an earlier
        // keypad. ButtonPress needs this Start to have run first.
        sequence = new LinkedList<int>();
        correctCode = false;
        PersistData.SaveGame();
    }



    // Update is called once per frame
    void Update()
    {

        Debug.Log(sequence.Count);

        if (sequence.Count == 1)
        {
            number1.text = "*";
            number2.text = "-";
            number3.text = "-";
            number4.text = "-";

        }
        else if (sequence.Count == 2)
        {
            number1.text = "*";
            number2.text = "*";
            number3.text = "-";
            number4.text = "-";
        }
        else if (sequence.Count == 3)
        {
            number1.text = "*";
            number2.text = "*";
            number3.text = "*";
            number4.text = "-";
        }
        else if (sequence.Count == 4)
        {
            number1.text = "*";
            number2.text = "*";
            number3.text = "*";
            number4.text = "*";
        }
        else
        {
            number1.text = "-";
            number2.text = "-";
            number3.text = "-";
            number4.text = "-";
        }

        // The first digit of a new attempt hides the wrong message left from the last failure.
        if (sequence.Count == 1)
        {
            wrong.SetActive(false);
        }

        if (sequence.Count == 4)
        {
            Debug.Log("Checking sequence...");
            // correctCode ends true only if all four positions match, since any mismatch sets it
            // false and stops the loop.
            for (int i = 0; i < 4; ++i)
            {
                if (sequence.ElementAt(i) == answer[i])
                {
                    correctCode = true;
                }
                else
                {
                    Debug.Log("Incorrect Answer");
                    wrong.SetActive(true);
                    correctCode = false;

                    sequence.Clear();

                    break;

                }
                
            }

            if (correctCode)
            {
                Debug.Log("Solved! ");
                backgroundAfterSolution.SetActive(true);

                background.SetActive(false);

                if (doorHandle != null)//For E
                {
                    doorHandle.SetActive(false);
                }

                // Deactivating this object stops its Update, so the solved branch runs once.
                this.gameObject.SetActive(false);
                levelComplete.SetActive(true);

                Debug.Log("Saving new level at " + (SceneManager.GetActiveScene().buildIndex + 1));

                // Stores the next scene's build index as the unlocked level and never lowers it.
                // For example, solving at build index 4 sets level 5 unless the level is already
                // higher. The value reaches disk only at a later PersistData.SaveGame.
                if ((SceneManager.GetActiveScene().buildIndex + 1) > GameData.level)
                {
                    GameData.level = SceneManager.GetActiveScene().buildIndex + 1;

                }
                
             
            }
        }
}
}
