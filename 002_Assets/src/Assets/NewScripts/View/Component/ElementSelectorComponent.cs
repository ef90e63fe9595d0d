/*
 * Keeps a vertical cursor over the SelectElementComponent children of this object, recolors the
 * selected entry's Text and reports selection through callbacks. Initialize gathers and numbers
 * the children and selects the first one. Update then reads UP and DOWN from KeyManager each
 * frame, repeats the move automatically once a key is held, wraps or clamps at the ends, and calls
 * the select callback on ENTER. Lock and Unlock pause that input handling, and both reset
 * KeyManager so the press that caused them is not seen again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class ElementSelectorComponent : MonoBehaviour
    {
        /// <summary>
        /// Seconds an UP or DOWN key must stay held after its press before auto-repeat begins;
        /// HOLD_SPEED is the interval in seconds between repeated moves.
        /// </summary>
        public const float HOLD_TIME  = 0.4f;
        public const float HOLD_SPEED = 0.09f;

        /// <summary>
        /// 先頭ID
        /// </summary>
        private int offset = 0;

        private bool isLock;
        /// <summary>
        /// Set when the cursor moves and kept true until ENTER is physically up, so ENTER cannot
        /// select the entry the cursor just landed on while ENTER is still held.
        /// </summary>
        private bool isChangedIndex;
        private float startPressTime;
        private float lastHoldMoveTime;
        private bool isHoldMode;
        private int holdMoveValue;

        private List<SelectElementComponent> elements = new List<SelectElementComponent>();

        /// <summary>
        /// -1 means nothing is selected yet; Current and SetBottom index the list directly, so they
        /// need at least one element.
        /// </summary>
        private int currentIndex = -1;

        private System.Action<SelectElementComponent> selectCallback;
        private System.Action<SelectElementComponent> changeIndexCallback;
        private System.Action overTopCallback;
        private System.Action overBottomCallback;

        public List<SelectElementComponent> Elements
        {
            get
            {
                return elements;
            }
        }

        public bool IsLockLoop
        {
            get;
            set;
        }
        
        public SelectElementComponent Current
        {
            get
            {
                return elements[currentIndex];
            }
        }

        /// <summary>
        /// Children are numbered in the order GetComponentsInChildren returns them, which by
        /// default skips inactive objects; with no children the index stays -1 and no callback
        /// fires.
        /// </summary>
        public void Initialize(System.Action<SelectElementComponent> selectCallback)
        {
            this.selectCallback = selectCallback;

            elements.Clear();
            currentIndex = -1;
            offset = 0;

            int index = 0;
            foreach (var elem in gameObject.GetComponentsInChildren<SelectElementComponent>())
            {
                elem.Index = index++;
                elements.Add(elem);
            }

            if (index <= 0)
            {
                return;
            }

            ChangeSelectIndex(0);
        }

        /// <summary>
        /// Invokes the callback at once with the current element, or with null when the list is
        /// empty, so the listener can show the initial state.
        /// </summary>
        public void RegisterChangeIndexCallback(System.Action<SelectElementComponent> changeIndexCallback)
        {
            this.changeIndexCallback = changeIndexCallback;
            if (elements.Count > 0)
            {
                this.changeIndexCallback(elements[currentIndex]);
            }
            else
            {
                this.changeIndexCallback(null);
            }
        }

        public void RegisterOverCursorCallback(System.Action overTopCallback, System.Action overBottomCallback)
        {
            this.overTopCallback = overTopCallback;
            this.overBottomCallback = overBottomCallback;
        }

        private void SetColor(SelectElementComponent elem, Color color)
        {
            foreach (var text in elem.GetComponentsInChildren<Text>())
            {
                text.color = color;
            }
        }

        public void SetTop()
        {
            ChangeSelectIndex(0);
        }

        public void SetBottom()
        {
            ChangeSelectIndex(elements.Count - 1);
        }

        /// <summary>
        /// The old entry goes back to BASIC_COLOR only when one was selected; the new entry is
        /// colored and currentIndex moved before the change callback runs, so the callback sees the
        /// new element.
        /// </summary>
        private void ChangeSelectIndex(int next)
        {
            if (currentIndex != -1)
            {
                SetColor( elements[currentIndex], Window.BASIC_COLOR);
            }
            SetColor( elements[next], Window.SELECTED_COLOR);
            currentIndex = next;

            if (changeIndexCallback != null)
            {
                changeIndexCallback(elements[currentIndex]);
            }
        }

        protected void Update()
        {
            if (isLock)
            {
                return;
            }

            if (elements.Count <= 0)
            {
                return;
            }

            int next = currentIndex;
            
            // In hold mode the cursor moves one step per HOLD_SPEED interval, which at 60 fps is
            // about every sixth frame.
            if (isHoldMode)
            {
                if (Time.timeSinceLevelLoad - lastHoldMoveTime >= HOLD_SPEED)
                {
                    lastHoldMoveTime = Time.timeSinceLevelLoad;
                    next += holdMoveValue;
                }
            }
            else
            {
                // A fresh press moves one step and starts the hold timer; if DOWN and UP are both
                // pressed in the same frame, DOWN wins.
                if (KeyManager.Instance.IsPressedOnce(KeyConfig.DOWN))
                {
                    next++;
                    startPressTime = Time.timeSinceLevelLoad;
                }
                else if (KeyManager.Instance.IsPressedOnce(KeyConfig.UP))
                {
                    next--;
                    startPressTime = Time.timeSinceLevelLoad;
                }
            }

            // Example: DOWN pressed at t=1.0 moves the cursor once; if it is still held at t>=1.4,
            // hold mode starts with step +1. Releasing both keys leaves hold mode.
            if (KeyManager.Instance.IsPressed(KeyConfig.DOWN) ||
                KeyManager.Instance.IsPressed(KeyConfig.UP))
            {
                if (!isHoldMode)
                {
                    if (Time.timeSinceLevelLoad - startPressTime >= HOLD_TIME) {
                        isHoldMode = true;
                        holdMoveValue = KeyManager.Instance.IsPressed(KeyConfig.DOWN) ? +1 : -1;
                    }
                }
            }
            else
            {
                isHoldMode = false;
                startPressTime = 0;
            }

            // Past the top with IsLockLoop, the cursor stays at 0, overTopCallback fires, and the
            // frame ends before ENTER is read. Otherwise it wraps to the last entry, so 5 entries
            // give index 4.
            if (next < 0)
            {
                if (IsLockLoop)
                {
                    next = 0;
                    if (overTopCallback != null)
                    {
                        overTopCallback();
                    }
                    return;
                }
                next = elements.Count - 1;
            }
            else if(next >= elements.Count)
            {
                // Past the bottom works like the top: clamp to the last entry and call
                // overBottomCallback, or otherwise wrap to 0.
                if (IsLockLoop)
                {
                    next = elements.Count - 1;
                    if(overBottomCallback != null)
                    {
                        overBottomCallback();
                    }
                    return;
                }
                next = 0;
            }

            if (currentIndex != next) {
                ChangeSelectIndex(next);
                isChangedIndex = true;
            }

            // Entries flagged SelectUpKey fire when ENTER is released, the others when it is
            // pressed; the Once calls consume the event, so it fires a single time.
            bool isSelect = false;
            if (elements[currentIndex].SelectUpKey)
            {
                isSelect = KeyManager.Instance.IsReleasedOnce(KeyConfig.ENTER);
            }
            else
            {
                isSelect = KeyManager.Instance.IsPressedOnce(KeyConfig.ENTER);
            }
            if (isSelect && !isChangedIndex)
            {
                SoundManager.Instance.PlaySE(Sound.SE.MENU_PAGE);
                selectCallback(elements[currentIndex]);
            }
            if (isChangedIndex)
            {
                // Reads the key straight from Input rather than from KeyManager, so a KeyManager
                // Reset does not clear the flag while ENTER is still down.
                if (!Input.GetKey(KeyConfig.ENTER))
                {
                    isChangedIndex = false;
                }
            }
        }

        public void Lock()
        {
            KeyManager.Instance.Reset();
            isLock = true;
        }

        public void Unlock()
        {
            KeyManager.Instance.Reset();
            isLock = false;
        }
    }
}
