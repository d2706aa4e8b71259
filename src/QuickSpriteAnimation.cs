/*
 * Cycles the SpriteRenderer on the same GameObject through sprites, one frame every animationTime
 * seconds, then loops or stops on the last frame.
 */
using UnityEngine;

public class QuickSpriteAnimation : MonoBehaviour {

	
	[SerializeField]
	private Sprite[] sprites;
	
	[SerializeField]
	private float animationTime = 0.5f;
	
	[SerializeField]
	private bool loop = true;
	
	private float deltaTime;
	
	private int currentIndex;
	
	private bool endAnimation = false;
	
	private SpriteRenderer render;
	
	void Awake()
	{
		render = GetComponent<SpriteRenderer>();
		
		if (sprites == null)
			return;
			
		if (sprites.Length == 0)
			return;
			
		render.sprite = sprites[0];
	}
	
	void Update()
	{
		if (endAnimation)
			return;
			
		if (sprites == null)
			return;
			
		if (sprites.Length == 0)
			return;
			
		deltaTime += Time.deltaTime;
		
		if (deltaTime >= animationTime)
		{
			// Resetting to 0 drops any overshoot, and at most one frame advances per Update; with
			// 4 sprites and loop off, the fourth step clamps to index 3 and stops.
			deltaTime = 0;
			currentIndex++;
			
			if (currentIndex == sprites.Length)
			{
				if (loop)
				{
					currentIndex = 0;
				}
				else
				{
					currentIndex = sprites.Length - 1;
					endAnimation = true;
				}
			}
			
			render.sprite = sprites[currentIndex];
		}
	}
}
