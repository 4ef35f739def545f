/*
 * Keeps both players' scores and ends the round once every counted pickup has been scored. Start
 * sets the remaining count from the MeshRenderers under meshContainer. Each AddPoint call adds to
 * one score, refreshes both labels and decrements that count. At zero, the result text and both
 * buttons are shown.
 */
using TMPro;
using UnityEngine;

public class Check : MonoBehaviour
{
    public TextMeshProUGUI check;

    public GameObject quitGame;
    public GameObject playAgain;

    private int countObj = 0;

    private int point1 = 0; 
    private int point2 = 0; 
    
    public TextMeshProUGUI point1Text;
    public TextMeshProUGUI point2Text;

    public PlayerController player1;
    public PlayerController player2;

    [SerializeField]
    private GameObject meshContainer;

    void Start()
    {
        MeshRenderer[] values = meshContainer.GetComponentsInChildren<MeshRenderer>();
        countObj = values.Length;
        SetCountText();
    }

    public void checkCount()
    {
        countObj--;
        checkConditionWin();
    }

    private void checkConditionWin()
    {
        // Only exactly zero triggers this; further calls push the count negative and never trigger
        // it again.
        if (countObj == 0)
        {
            // A tie goes to Player 2: with 5 points each, the else branch runs.
            if(point1 > point2)
            {
                check.text = "  Player 1 WIN !";
            }
            else
            {
                check.text = "  Player 2 WIN !";
            }
            check.gameObject.SetActive(true);
            quitGame.gameObject.SetActive(true);
            playAgain.gameObject.SetActive(true);
        }
    }

    public void AddPoint(PlayerController player,int addedScore)
    {
        // Any caller other than player1, including a null reference, is credited to the second
        // score.
        if(player == player1)
        {
            point1 += addedScore;
        }
        else
        {
            point2 +=addedScore;
        }
        SetCountText();
        checkCount();
    }

    private void SetCountText()
    {   
        point1Text.text = "Point: " + point1.ToString();
        point2Text.text = "Point: " + point2.ToString();
    }
}
