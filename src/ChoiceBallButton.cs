/*
 * Button for one ball type in the add-ball window: it shows that ball's pack price and reports a
 * click as an ADDBALL_CHOICED event. When the window echoes the choice back through choicedBall,
 * it shows its check mark and plays its sound only if the type is its own.
 */
using UnityEngine;

[RequireComponent(typeof(ChoiceBallIdentification))]
[AddComponentMenu("NGUIWindow/ChoiceBallButton")]
public class ChoiceBallButton : NGUIButton
{
	private BALL_TYPE	ballType = BALL_TYPE.NONE;

	public SE_TAG		choiceSE = SE_TAG.NONE;

	protected override void	Awake()
	{
		#region 親Awake
		base.Awake();
		#endregion
		#region このAwake
		// RequireComponent ensures ChoiceBallIdentification is present, so the type is set before
		// Start looks up the price.
		ballType = GetComponent<ChoiceBallIdentification>().getChoiceBallType();
		#endregion
		return;
	}
		
	private void	Start()
	{
		int	itemPackPrice = Singleton<ItemShopManager>.Instance.getItemPackPrice(ballType);
		transform.FindChild("Label").GetComponent<UILabel>().text = itemPackPrice.ToString();
		transform.FindChild("Check").gameObject.SetActive(false);
		return;
	}
	
	public void	choicedBall(BALL_TYPE type)
	{
		if(type == ballType)
		{
			transform.FindChild("Check").gameObject.SetActive(true);
			if(choiceSE != SE_TAG.NONE)
			{
				// Plays again each time the same ball is re-chosen, as long as a sound is set.
				Singleton<AudioManager>.Instance.playSE(choiceSE);
			}
		}
		else
		{
			transform.FindChild("Check").gameObject.SetActive(false);
		}
		return;
	}

	protected override void	clickedEvent()
	{
		FsmEventConnection.Instance.sendFSMGlobalEvent((int)GlobalEvent.ADDBALL_CHOICED, (int)ballType);
		return;
	}
}
