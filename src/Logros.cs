using UnityEngine;

/// <summary>
/// Achievements button: opens the platform achievements screen, or asks the user to sign in first.
/// </summary>
public class Logros : MonoBehaviour
{

    AudioSource audioplay;
        static System.Action<bool> fu;

    // Start is called before the first frame update
    void Start()
    {
        audioplay = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Plays the click sound before either branch, so it is heard even if sign-in fails.
    /// </summary>
    public void OnMouseDown()
    {
        audioplay.Play();
        if (Social.localUser.authenticated)
        {
            Social.Active.ShowAchievementsUI();
        }
        else //Si no estas logueado, aparece la pantalla de login
        {

            // The callback ignores the result, so the player has to press again after signing in
            // to see the list.
            Social.localUser.Authenticate((bool success) =>
            {
            });

        }
    }
}
