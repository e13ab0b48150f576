using UnityEngine;
using UnityEngine.UI;
using AlneZo;

/// <summary>
/// This script handles the behaviour of back button of
/// the device in android (Exit apllication)
/// Assign to any gameobject in scene
/// </summary>
public class AndroidBackButtonHandler : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// These four strings are passed in this order as the native dialog's title, message, yes
    /// button and no button.
    /// </summary>
    [Header("Exit Confirmation Dialog")]
    public string title = "Exit Game";
    public string message = "Are you sure you want to exit?";
    public string yesButton = "Yes";
    public string noButton = "No";
    #endregion

    #region Unity Functions

    //Update function is called once per frame
    void Update()
    {
        //If back button is a pressed
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //Show native alert of OS
            MobileNativeAlert alert = MobileNativeUI.ShowTwoButtonAlert(title, message, yesButton, noButton);

            //If alert is not null subscribe it's event handler
            if (alert != null)
            {
                // Each Escape release shows a new alert and subscribes only to that alert, so
                // handlers never pile up on one object.
                alert.OnComplete += delegate (int button)
                {
                    // Only index 0 quits; index 1 and any other value leave the app running.
                    if (button == 0)
                        Application.Quit();          //If user clicks on yes quit the application

                    else if (button == 1)
                    {
                        //do nothing
                    }
                };
            }
        }
    }

    #endregion
}
