/*
 * Plays a sprite-sheet animation by shrinking a material texture's scale to one cell of a countX
 * by countY grid and moving its offset to the current cell. Start picks the first cell and the
 * cell that closes a cycle. Update then steps one cell each time aniSpeed seconds pass, wrapping
 * from endIndex back to startIndex. In once mode the component disables itself on the closing
 * cell, and a non-zero loopCount destroys the object once that many cycles are exceeded.
 */
using UnityEngine;

/// <summary>
/// UVAnimation comunity class.
/// 由社区UVAnimation类.
/// </summary>
[AddComponentMenu("SolriRel/FX/UVAnimation")]
public class FLComFXUVAnimation : MonoBehaviour 
{
	/// <summary>
	/// The FX wrap mode.
	/// FX的Wrap模式.
	/// </summary>
	public enum FXWrapMode
	{
		EWM_ONCE,
		EWM_LOOP,
	}
	
	/// <summary>
	/// If TRUE, Use custom texture.
	/// 如果为true. 使用定制的纹理.
	/// </summary>
	public bool useCustomTexutre;
	
	/// <summary>
	/// Material texture name.
	/// 资料 纹理名.
	/// </summary>
	public string customTexutreName;	
	
	/// <summary>
	/// The animation X count.
	/// 动画X计数.
	/// </summary>
	public int countX = 1;
	
	/// <summary>
	/// The animation Y count.
	/// 动画Y计数.
	/// </summary>
	public int countY = 1;
	
	/// <summary>
	/// The animation start index.
	/// 动画开始指标.
	/// </summary>
	public int startIndex = 0;	
	
	// Current animation index
	private int curIndex = 0;
	
	/// <summary>
	/// The animation close index.
	/// </summary>
	private int closeIndex = 0;
	
	/// <summary>
	/// The animation end index.
	/// 设动画最终索引.
	/// </summary>
	public int endIndex = 0;
	
	/// <summary>
	/// If TRUE, Animation index start randomly.
	/// 如果为true，动画索引起始随机地.
	/// </summary>
	public bool randomStart = false;
	
	/// <summary>
	/// The animation speed.
	/// 动画速度.
	/// </summary>
	public float aniSpeed = 1.0f;	
	
	/// <summary>
	/// The loop count.
	/// </summary>
	public int loopCount = 0;
	
	/// <summary>
	/// The animation wrap mode.
	/// 动画wrap模式.
	/// </summary>
	public FXWrapMode animationWrapMode = FXWrapMode.EWM_ONCE;
	
	/// <summary>
	/// Material cache.
	/// 资料缓存.
	/// </summary>
	private Material material;
	
	/// <summary>
	/// X position of texture to apply this time.
	/// 纹理的X位置应用这次.
	/// </summary>
	private int posX = 0;
	
	/// <summary>
	/// Y position of texture to apply this time.
	/// 纹理的Y位置应用这次.
	/// </summary>
	private int posY = 0;
	
	/// <summary>
	/// Looping counter.
	/// </summary>
	private int loopingCount = 0;
	
	/// <summary>
	/// Scale factor.
	/// 缩放比例因子.
	/// </summary>
	private Vector2 scale = Vector2.zero;
	
	/// <summary>
	/// Delay time to render next frame.
	/// 延迟时间进行下一帧.
	/// </summary>
	private float delayedTime;

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	void Awake()
	{
		// renderer.material gives this renderer its own material instance, so the scale and offset
		// set here do not reach other objects.
		material= renderer.material;
		
		if( useCustomTexutre )
		{
			Vector2 l_scale = material.GetTextureScale( customTexutreName );
			
			// For example, a scale of (1,1) with countX 4 and countY 2 becomes (0.25,0.5), the
			// size of one cell.
			scale = new Vector2( l_scale.x /countX, l_scale.y / countY);
			material.SetTextureScale( customTexutreName , scale );		
		}		
		else 
		{
			Vector2 l_scale = material.mainTextureScale;
			
			scale = new Vector2( l_scale.x /countX, l_scale.y / countY);
			material.mainTextureScale = scale;		
		}
	}
	
	/// <summary>
	/// Raises the start event.
	/// </summary>
	void Start () 
	{
		delayedTime = aniSpeed;		
		
		if( randomStart )
		{
			// Random.Range with int arguments excludes its maximum, so endIndex is never the
			// random start.
			curIndex = Random.Range( startIndex, endIndex );	
		}
		else 
		{
			curIndex = startIndex;
		}			
		
		// closeIndex is the last cell of a cycle: endIndex when the animation starts at
		// startIndex, otherwise the cell just before the random start.
		if( curIndex == startIndex )
		{
			closeIndex = endIndex;					
		}
		else 
		{
			closeIndex = curIndex-1;
		}
		
		SetPos();
	}
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update () 
	{		
		// loopingCount rises on each step taken from closeIndex, so loopCount 1 destroys the
		// object on the update after the closing cell has been passed a second time.
		if( loopCount != 0 && loopCount < loopingCount )
		{
			DestroyImmediate( gameObject );
			return;
		}
		
		delayedTime -= Time.deltaTime;			// update Time.deltaTime
		
		if( delayedTime <= 0 )					// if delayTime is smaller than 0, just do update animation
		{					
			if( curIndex == closeIndex )
			{  			
				loopingCount++;
			}
						
			delayedTime = aniSpeed;		
		
			// In once mode the closing cell stays on screen and Update no longer runs, so
			// loopCount has no further effect.
			if( animationWrapMode == FXWrapMode.EWM_ONCE && curIndex == closeIndex )
			{
				this.enabled = false;	
				
				return;
			}
			
			if( curIndex == endIndex )
			{
				curIndex = startIndex;	
			}	
			else 
			{
				curIndex++;
			}
						
			SetPos();
		}		
	}
	
	/// <summary>
	/// Sets the position for animation.
	/// </summary>
	void SetPos()
	{
		// Cells are numbered row by row from the top left; for example, index 5 with countX 4 is
		// column 1, row 1.
		posX = curIndex % countX;
		posY = curIndex / countX;

		SetOffSet();
	}	
	
	/// <summary>
	/// Sets the offset for animation.
	/// </summary>
	void SetOffSet()
	{		
		// Texture V runs upward, so row posY begins at 1 - (posY + 1) * scale.y; with scale.y 0.5,
		// row 0 sits at 0.5 and row 1 at 0.
		Vector2 l_offset = new Vector2( posX * scale.x, 1.0f-(posY * scale.y + scale.y) );	
		
		if( material )
		{
			if( useCustomTexutre )
				{
				material.SetTextureOffset( customTexutreName , l_offset );		
			}		
			else 
			{
				material.mainTextureOffset = l_offset;		
			}		
		}	
	}
}
