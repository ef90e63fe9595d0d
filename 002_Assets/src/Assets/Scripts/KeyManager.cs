/*
 * Polls a fixed set of configured keys once per frame and turns the raw Input state into edge
 * events that callers can consume. IsPressedOnce and IsReleasedOnce report an edge a single time
 * by moving the key to a GOT_ state, while IsPressed and IsReleased only read the state. Reset
 * clears every key and blocks updates until a frame in which none of the keys is held, so a press
 * carried across a screen change or a loading period is not seen as new.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyManager : MonoBehaviour
{

    private static KeyManager instance;

    public static KeyManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// PRESSED and RELEASED are edges not yet taken; GOT_PRESSED and GOT_RELEASED mark an edge
    /// already taken by a Once call.
    /// </summary>
    private enum KeyStatus
    {
        NONE,
        PRESSED,
        RELEASED,
        GOT_PRESSED,
        GOT_RELEASED,
    }

    private Dictionary<KeyCode, KeyStatus> keyStatus = new Dictionary<KeyCode, KeyStatus>();

    private List<KeyCode> monitorKeyCodes = new List<KeyCode>();

    private bool isNeedRefresh;

    protected void Awake()
    {
        // A second instance logs an error but still replaces the first.
        if (instance != null)
        {
            LogService.LogError("KeyManager is already initialized.");
        }
        instance = this;

        monitorKeyCodes.AddRange(new[]{
            KeyConfig.ENTER,
            KeyConfig.CANCEL,
            KeyConfig.DOWN,
            KeyConfig.UP,
            KeyConfig.LEFT,
            KeyConfig.RIGHT,
            KeyConfig.SELECT,
        });
    }

    protected void Update()
    {
        // While loading, the first frame resets all keys; later frames skip the reset because
        // isNeedRefresh is already set.
        if (LoadingComponent.Instance.IsLoading)
        {
            if (!isNeedRefresh)
            {
                Reset();
            }
            return;
        }

        bool isAnyKeyActive = false;
        foreach (var kc in monitorKeyCodes)
        {
            KeyStatus? ks = null;

            if (Input.GetKey(kc))
            {
                // A held key that was already consumed keeps GOT_PRESSED (ks stays null), so
                // IsPressedOnce fires once per press; any other held key becomes PRESSED.
                if (!keyStatus.ContainsKey(kc) || keyStatus[kc] != KeyStatus.GOT_PRESSED)
                {
                    ks = KeyStatus.PRESSED;
                }
            }
            else if (IsPressed(kc))
            {
                // Release edge, written only in the first frame after the key goes up; the next
                // frame finds IsPressed false and writes NONE.
                ks = KeyStatus.RELEASED;
            }
            else
            {
                ks = KeyStatus.NONE;
            }

            // During a refresh nothing is stored, so callers see every key as NONE.
            if (!isNeedRefresh && ks != null)
            {
                keyStatus[kc] = (KeyStatus)ks;
            }

            if (!isAnyKeyActive)
            {
                // A null ks counts as active, just like any held key.
                if (ks != KeyStatus.NONE)
                {
                    isAnyKeyActive = true;
                }
            }
        }

        // The refresh ends on the first frame in which no monitored key is held.
        if (isNeedRefresh && !isAnyKeyActive)
        {
            isNeedRefresh = false;
        }
    }

    public bool IsPressed(KeyCode keyCode)
    {
        if (!keyStatus.ContainsKey(keyCode))
        {
            return false;
        }

        if (keyStatus[keyCode] == KeyStatus.PRESSED || keyStatus[keyCode] == KeyStatus.GOT_PRESSED)
        {
            return true;
        }
        return false;
    }

    public bool IsReleased(KeyCode keyCode)
    {
        if (!keyStatus.ContainsKey(keyCode))
        {
            return false;
        }

        if (keyStatus[keyCode] == KeyStatus.RELEASED || keyStatus[keyCode] == KeyStatus.GOT_RELEASED)
        {
            return true;
        }
        return false;
    }

    public bool IsPressedOnce(KeyCode keyCode)
    {
        if (!keyStatus.ContainsKey(keyCode))
        {
            return false;
        }

        if (keyStatus[keyCode] == KeyStatus.PRESSED)
        {
            keyStatus[keyCode] = KeyStatus.GOT_PRESSED;
            return true;
        }
        return false;
    }

    public bool IsReleasedOnce(KeyCode keyCode)
    {
        if (!keyStatus.ContainsKey(keyCode))
        {
            return false;
        }

        if (keyStatus[keyCode] == KeyStatus.RELEASED)
        {
            keyStatus[keyCode] = KeyStatus.GOT_RELEASED;
            return true;
        }
        return false;
    }

    public void Reset()
    {
        foreach (var kc in monitorKeyCodes)
        {
            keyStatus[kc] = KeyStatus.NONE;
        }
        isNeedRefresh = true;
    }
}
