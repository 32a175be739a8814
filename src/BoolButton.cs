/*
 * Touch-driven flag that is true while touched and falls back to keepPressed on release, so with
 * keepPressed true it stays set.
 */
using UnityEngine;

public class BoolButton : MultiTouchable
{
   public bool isPressed;

   public bool keepPressed;
   
   private void Awake()
   {
      isPressed = keepPressed;
   }

   public override void OnTouchUp()
   {
      isPressed = keepPressed;
   }

   public override void OnTouchDown(Vector2 touchPosition)
   {
      isPressed = true;
   }
}
