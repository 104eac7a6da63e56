/*
 * Forwards UI pointer presses and releases to a target object as SendMessage calls, using separate
 * method names for down and up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickMessage : MonoBehaviour,
    UnityEngine.EventSystems.IPointerDownHandler,
    UnityEngine.EventSystems.IPointerUpHandler
{

    public GameObject target; // target
    public string messageOn;
    public string messageOff;

    // Use this for initialization
    void Start () {
        
    }
	

	public  void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (target == null)
        {
            return;
        }
        // An empty name disables that edge, and DontRequireReceiver lets the target lack a
        // matching method without a logged error.
        if (messageOn.Length < 1)
        {
            return;
        }
        target.SendMessage(messageOn, SendMessageOptions.DontRequireReceiver);
    }
   
    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (target == null)
        {
            return;
        }
        if (messageOff.Length < 1)
        {
            return;
        }
        target.SendMessage(messageOff, SendMessageOptions.DontRequireReceiver);
    }
}
