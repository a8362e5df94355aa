/*
 * Defines a callback type that receives a pair of float axis values.
 */
namespace TouchControlsKit
{
    public delegate void AxesEventHandler(float axisX, float axisY);
}
