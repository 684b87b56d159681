/*
 * Keypad buttons append a digit to, or clear, the shared KeyPad.sequence list.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPress : MonoBehaviour
{
    public void keyPress(int keyNumber)
    {
        KeyPad.sequence.AddLast(keyNumber);

    }

    public void resetSequence()
    {
        KeyPad.sequence.Clear();
    }
}
