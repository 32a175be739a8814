/// <summary>
/// On touch, plays the button sound and applies this button's skin through the pane.
/// </summary>
public class CarSkinButton : Touchable
{
	public CarSelectPane control;
	public int skinNum;

	public override void OnTouchDown()
	{
		AudioControl.instance.Play(SoundType.Button);
		control.ChangeSkinAction(skinNum);
	}
}
