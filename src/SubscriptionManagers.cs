/*
 * Keeps subscription status in PlayerPrefs and, on Start, checks it against what
 * IAPButton.subscribe reports for one product id, calling MenuGame.Instance.cancelVip when that
 * report calls for it. The stored valueSubscription matters only when it is 1 or 2, and any revoke
 * sets it to 2, so the check runs again on later starts. The three PlayerPrefs-backed properties
 * are static, and each setter saves at once, so values survive a restart without a separate save.
 * disable and enable switch the same ten menu buttons off and on, so each undoes the other.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
using UnityEngine.Analytics;

public class SubscriptionManagers : MonoBehaviour {
    private static SubscriptionManagers _instance;
    [SerializeField]
    GameObject obj_world_map_1level, obj_world_map_leftarrow, obj_video, obj_setting, obj_upgrade, obj_color, obj_improvements, obj_goals, obj_leaders, obj_social, obj_money, obj_key;
    public static SubscriptionManagers Instance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectsOfTypeAll also returns inactive objects, so an instance on a disabled
                // object is still found; if none is loaded the array is empty and indexing [0]
                // throws.
                _instance = Resources.FindObjectsOfTypeAll<SubscriptionManagers>()[0];
            }
            return _instance;
        }
    }
    /// <summary>
    /// Reads 0 when the key has never been written; Start acts only on 1 or 2 and writes 2 when it
    /// revokes.
    /// </summary>
    public static int valueSubscription
    {
        get { return PlayerPrefs.GetInt("valueSubscriptio", 0); }
        set { PlayerPrefs.SetInt("valueSubscriptio", value); PlayerPrefs.Save(); }
    }
    public static int valueSubscriptionClick
    {
        get { return PlayerPrefs.GetInt("valueSubscriptionClick", 0); }
        set { PlayerPrefs.SetInt("valueSubscriptionClick", value); PlayerPrefs.Save(); }
    }
    public static string timeSubscription_add
    {
        get { return PlayerPrefs.GetString("timeSubscription_add", string.Empty); }
        set { PlayerPrefs.SetString("timeSubscription_add", value); PlayerPrefs.Save(); }
    }
    void Start () {
        string[] myArr = new string[4];
        myArr = IAPButton.subscribe("com.torlatec.slopedown.vip_subscribed");
        if (SubscriptionManagers.valueSubscription == 1|| SubscriptionManagers.valueSubscription == 2)
        {
            Debug.Log("valueSubscription "+ SubscriptionManagers.valueSubscription);
            // Worked cases: {"2",...} revokes; {"1","false",...} revokes; {"1","true","true"}
            // revokes; {"1","true","false"} or {"0",...} changes nothing. Int32.Parse and
            // Boolean.Parse throw on text they cannot read, and the third branch needs at least
            // three elements.
            if (System.Int32.Parse(myArr[0]) == 2)
            {
                MenuGame.Instance.cancelVip();
                SubscriptionManagers.valueSubscription = 2;
                Debug.Log("System.Int32.Parse(myArr[0]) == 2");
            }
            else if (System.Int32.Parse(myArr[0]) == 1 && System.Boolean.Parse(myArr[1]) == false)
            {
                MenuGame.Instance.cancelVip();
                SubscriptionManagers.valueSubscription = 2;
                Debug.Log("System.Int32.Parse(myArr[0]) == 1 && System.Boolean.Parse(myArr[1]) == false");
            }
            else if (System.Int32.Parse(myArr[0]) == 1 && System.Boolean.Parse(myArr[2]) == true)
            {
                MenuGame.Instance.cancelVip();
                SubscriptionManagers.valueSubscription = 2;
                Debug.Log("System.Int32.Parse(myArr[0]) == 1 && System.Boolean.Parse(myArr[2]) == true");
            }
        }
    }
    void Update () {  
    }
    /// <summary>
    /// Each field must point to an object that has a Button on itself or on a child, found on an
    /// active object, otherwise GetComponentInChildren returns null and the assignment throws; the
    /// two world-map fields are not touched here.
    /// </summary>
    public void disable()
    {
        obj_video.GetComponentInChildren<Button>().interactable = false;
        obj_setting.GetComponentInChildren<Button>().interactable = false;
        obj_upgrade.GetComponentInChildren<Button>().interactable = false;
        obj_improvements.GetComponentInChildren<Button>().interactable = false;
        obj_color.GetComponentInChildren<Button>().interactable = false;
        obj_goals.GetComponentInChildren<Button>().interactable = false;
        obj_leaders.GetComponentInChildren<Button>().interactable = false;
        obj_social.GetComponentInChildren<Button>().interactable = false;
        obj_money.GetComponentInChildren<Button>().interactable = false;
        obj_key.GetComponentInChildren<Button>().interactable = false;
    }
    public void enable()
    {
        obj_video.GetComponentInChildren<Button>().interactable = true;
        obj_setting.GetComponentInChildren<Button>().interactable = true;
        obj_upgrade.GetComponentInChildren<Button>().interactable = true;
        obj_improvements.GetComponentInChildren<Button>().interactable = true;
        obj_color.GetComponentInChildren<Button>().interactable = true;
        obj_goals.GetComponentInChildren<Button>().interactable = true;
        obj_leaders.GetComponentInChildren<Button>().interactable = true;
        obj_social.GetComponentInChildren<Button>().interactable = true;
        obj_money.GetComponentInChildren<Button>().interactable = true;
        obj_key.GetComponentInChildren<Button>().interactable = true;
    }
}
