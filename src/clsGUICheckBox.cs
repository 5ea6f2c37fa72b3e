/*
 * Toggles a mute checkbox. Start shows imgCheck when the shared camera AudioSource is disabled and
 * imgUnCheck when it is enabled. setMute swaps the sprite and passes the opposite state to
 * clsGlobalsCamera.setMutePref.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsGUICheckBox : MonoBehaviour
{
	[SerializeField]private Button	btnCheckBox;
	[SerializeField]private Sprite 	imgUnCheck;
	[SerializeField]private Sprite 	imgCheck;
		
    void Start()
    {
		btnCheckBox.image.sprite = imgCheck;
    	
    	if (clsGlobalsCamera.INST.asAudioSource.enabled)
    	{
    		btnCheckBox.image.sprite = imgUnCheck;
    	}
		
    }
    
    public void setMute()
	{
    	// The branch reads the AudioSource state from before the preference call, so the sprite
    	// set here is the opposite of what Start showed for that same state.
    	if (clsGlobalsCamera.INST.asAudioSource.enabled)
    	{
    		btnCheckBox.image.sprite = imgCheck;
    		
	    	clsGlobalsCamera.INST.setMutePref(false);
    	}
    	else
    	{
    		btnCheckBox.image.sprite = imgUnCheck;
    		
    		clsGlobalsCamera.INST.setMutePref(true);
    	}
    }
}
