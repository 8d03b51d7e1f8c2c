/*
 * Runs the title screen's account form. Choosing create or login hides both buttons, shows the
 * input panel, and starts a coroutine that copies the touch keyboard's text into the active field
 * every frame. SendResult passes the fields to SignInService and loads the first-deck scene on
 * success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleScreen : MonoBehaviour
{
	public Text userNameText;
    public Text emailText;
    public Text passText;
    public Text activeText;

    public GameObject LoginButton;
    public GameObject CreateButton;
    public GameObject inputPanel;
    public GameObject confimButton;


    public bool CreateOption;
    public bool LoginOption;

    /// <summary>
    /// The touch handlers replace this, and the input coroutine reads its text every frame.
    /// </summary>
    TouchScreenKeyboard keyboard;



    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void StartGame()
    {
        LoadingScreen.script.CallScene("SelectFirstDeck");
    }

    public void Title()
    {
        LoadingScreen.script.CallScene("TitleScreen");
    }


    public void TouchOpenEmail()
    {
        TouchScreenKeyboard.Open(string.Empty);

        keyboard = TouchScreenKeyboard.Open(string.Empty);
        // The text is cleared, so on its next frame the coroutine copies an empty string into the
        // newly chosen field.
        keyboard.text = string.Empty;

        activeText = emailText;
    }

    public void TouchOpenPass()
    {
        TouchScreenKeyboard.Open(string.Empty);

        keyboard = TouchScreenKeyboard.Open(string.Empty);
        keyboard.text = string.Empty;

        activeText = passText;
    }

    public void TouchOpenUserName()
    {
        TouchScreenKeyboard.Open(string.Empty);

        keyboard = TouchScreenKeyboard.Open(string.Empty);
        keyboard.text = string.Empty;

        activeText = userNameText;
    }

    IEnumerator UpdateTextInputRoutine()
    {
        keyboard = TouchScreenKeyboard.Open(string.Empty);

        // This loop has no exit condition. activeText must be set before its first frame, or the
        // copy throws.
        while (true)
        {
            activeText.text = keyboard.text;
            yield return null;
        }
    }

    public void HitCreateButton()
    {
        CreateButton.SetActive(false);
        LoginButton.SetActive(false);

        inputPanel.SetActive(true);
        confimButton.SetActive(true);

        CreateOption = true;

        StartCoroutine(UpdateTextInputRoutine());
    }

    public void HitLoginButton()
    {
        CreateButton.SetActive(false);
        LoginButton.SetActive(false);

        inputPanel.SetActive(true);
        confimButton.SetActive(true);

        LoginOption = true;

        StartCoroutine(UpdateTextInputRoutine());
    }

    public void SendResult()
    {
        string erro;

        // The flags are checked separately, so if both are set an account is created and a sign-in
        // is also tried.
        if (CreateOption)
        {
            // SignInService reports failure through a false result and the erro message. Only
            // success leaves this scene.
            if (SignInService.CreateAccount(userNameText.text, emailText.text, passText.text, out erro))
            {
                StartGame();
            }
            else
            {
                Debug.Log(erro);
            }
        }

        if (LoginOption)
        {
            if (SignInService.SignIn(emailText.text, passText.text, out erro))
            {
                StartGame();
            }
            else
            {
                Debug.Log(erro);
            }
        }

    }
}
