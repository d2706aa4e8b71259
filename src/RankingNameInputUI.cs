/*
 * A ranking name-entry panel: initialize hides ads, keeps the callback, stretches the blocking
 * widget over the parent and shows the panel; nameInput hands the label text to that callback;
 * close restores ads and destroys the panel.
 */
using UnityEngine;

public class RankingNameInputUI : MonoBehaviour
{
	[SerializeField]
	private UILabel inputLabel;
	[SerializeField]
	private UIWidget untouchPanel;
	[SerializeField]
	private UISprite waitingSprite;

	private System.Action<string> callback;

	void Awake()
	{
		this.gameObject.SetActive(false);
	}

	public void initialize(System.Action<string> inputCallback)
	{
		Singleton<ShowADsManager>.Instance.hideBanner();
		Singleton<ShowADsManager>.Instance.hideIcons();
		callback = inputCallback;
		untouchPanel.SetAnchor(transform.parent.gameObject,0,0,0,0);
		waitingSprite.gameObject.SetActive(false);
		this.gameObject.SetActive(true);
	}

	public void close()
	{
		Singleton<ShowADsManager>.Instance.showBanner();
		Singleton<ShowADsManager>.Instance.showIcons();
		GameObject.Destroy(this.gameObject);
	}

	public void nameInput()
	{
		// The callback is unset until initialize runs, so this must come after it.
		callback(inputLabel.text);
	}

	public void waitingMessage(bool show)
	{
		waitingSprite.gameObject.SetActive(show);
	}
}
