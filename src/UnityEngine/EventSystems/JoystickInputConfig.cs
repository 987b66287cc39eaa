/*
 * Holds serialized names of input axes and buttons: primary and alternative movement axes, submit
 * and cancel buttons, and axes for a joystick-driven pointer.
 */
using System;
using UnityEngine;
using SolvoVik.Utilities;

namespace UnityEngine.EventSystems
{
    [System.Serializable] public class JoystickInputConfig
    {
        public string HorizontalAxis;
        public string VerticalAxis;

        public string HorizontalAxisAlternative;
        public string VerticalAxisAlternative;

        public string SubmitButton;
        public string CancelButton;

        public string JoystickMouseHorizontalAxis;
        public string JoystickMouseVerticalAxis;
    }
}
