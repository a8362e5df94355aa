namespace TouchControlsKit
{
    /// <summary>Axis</summary>
    public enum AxisType { X, Y }

    /// <summary>DPad arrow type</summary>
    public enum DPadArrowType { none, UP, DOWN, LEFT, RIGHT }

    /// <summary>Touch phases</summary>
    public enum TCKTouchPhase { Began, Moved, Stationary, Ended, NoTouch }

    /// <summary>Buttons Update</summary>
    public enum UpdateType { Update, LateUpdate = 2, FixedUpdate = 3, OFF }
}
