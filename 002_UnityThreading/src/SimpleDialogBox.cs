/*
 * A SimpleGuiLayer dialog holding a title, a message, two button captions and a DialogCallBack.
 * The constructor takes all five, and Display overrides the base layer's virtual Display.
 */
using UnityEngine;

public class SimpleDialogBox:SimpleGuiLayer
{
    public delegate void DialogCallBack( int button );

    public SimpleDialogBox( string title, string message, string buttonLeft, string buttonRight, DialogCallBack callback )
    {
    }

    private DialogCallBack callback;

    private string title;
    private string message;
    private string buttonLeft;
    private string buttonRight;

    public override void Display()
    {
    }
}
