/*
 * Waits for the privacy policy panel to close. Awake subscribes to onClosed, removing first so it
 * never subscribes twice, and Start loops each frame until OnClose sets closed and unsubscribes.
 */
using System.Collections;
using MIVEFEN.Other.Info;
using UnityEngine;

public class PrivacyPolicyExample : MonoBehaviour
{
   private bool closed;
   
   private void Awake()
   {
      PrivacyPolicy.onClosed -= OnClose;
      PrivacyPolicy.onClosed += OnClose;
   }

   private IEnumerator Start()
   {
      while(!closed)
      {
         yield return null;
      }
   }
   
   private void OnDestroy()
   {
      PrivacyPolicy.onClosed -= OnClose;
   }
   
   private void OnClose(bool b)
   {
      PrivacyPolicy.onClosed -= OnClose;
      closed = true;
   }
}
