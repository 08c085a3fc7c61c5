/*
 * Fades a death-screen image by lowering its material's "_Level" value from 1 to 0, and offers
 * restart and quit actions. Awake and Start copy the instance, image and speed into static fields,
 * so the static Fade can run the coroutine on this component. isFaded becomes true when the fade
 * ends; UIElements.DeathScreen checks it before showing text and buttons.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class DeathScreenClass : MonoBehaviour
{
    private static DeathScreenClass instance;
    private static Image DeathImage;
    public Image deathImage;
    private static float FadeSpeed;
    public float fadeSpeed;
    
    public static bool isFaded;
    


    private void Awake()
    {
        instance = this;
        isFaded = false;
    }

    private void Start()
    {
        DeathImage = deathImage;
        FadeSpeed = fadeSpeed;
    }

    void OnEnable()
    {
        // Each time the object is enabled, the image is reset to fully visible.
        deathImage.material.SetFloat("_Level", 1);
    }

    public static void Fade()
    {
        instance.StartCoroutine(FadeScreen());
    }

    public static IEnumerator FadeScreen()
    {
        var t = 1f;

        // The time taken is about 1/FadeSpeed seconds; a FadeSpeed of 0.5 takes about 2 seconds.
        // The last value written may be slightly below 0.
        while (t > 0.0f)
        {
            t -= Time.deltaTime * FadeSpeed;
            DeathImage.material.SetFloat("_Level", t);

            yield return null;
        }
        isFaded = true;
    }

    public void RestartGame()
    {
        // Reloads the active scene by its build index, which restarts the current level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
