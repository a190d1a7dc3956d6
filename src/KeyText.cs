/*
 * Displays the saved key count as a separated-value string on this object's Text, refreshed on
 * Start and, through updateKeyGet, partway through a pickup animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyText : MonoBehaviour
{
    private Text text;

    public Animator anim;

    public static KeyText Instance { get; private set; }

    private void Awake()
    {
        // Each Awake overwrites Instance, so the last one awakened wins.
        Instance = this;

        text = GetComponent<Text>();
    }

    void Start()
    {
        updateKey();
    }

    void Update()
    {

    }

    public void updateKey()
    {
        text.text = ValueSeparator.getSeparatedValue(SavingManager.getData(1, "keys"));
    }

    public void updateKeyGet()
    {
        // Cancelling pending calls lets repeated pickups restart both timers rather than stack
        // them.
        CancelInvoke("updateKeyInvoke");
        CancelInvoke("stopUpdateKeyAnim");

        anim.enabled = true;
        anim.Play("key_get");

        // The text changes 0.8 s into the animation, and the animator is disabled at 2.5 s.
        Invoke("updateKeyInvoke", 0.8f);
        Invoke("stopUpdateKeyAnim", 2.5f);
    }

    void updateKeyInvoke()
    {
        text.text = ValueSeparator.getSeparatedValue(SavingManager.getData(1, "keys"));
    }

    void stopUpdateKeyAnim()
    {
        anim.enabled = false;
    }
}
