/*
 * A plain Window subclass with a parameterless constructor and no added behaviour.
 */
using UnityEngine;

namespace NewUI
{
    public class NormalWindow : Window
    {
        public NormalWindow() {}
    }
}
