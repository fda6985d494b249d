//====================================================================================
//  캐릭터 애니메이션 ID (ComBSAnimation.CrossFadeClip(int) 에 넘기므로 int 상수; 값은 DefineGamePlay.ANIMATION_PLAYER_ID)
//====================================================================================
public class BSAnimationID
{
	public const int IDLE				= (int)DefineGamePlay.ANIMATION_PLAYER_ID.IDLE;
	public const int MOVE				= (int)DefineGamePlay.ANIMATION_PLAYER_ID.MOVE;
	public const int STUN				= (int)DefineGamePlay.ANIMATION_PLAYER_ID.STUN;
	public const int KNOCKDOWN_DOWN		= (int)DefineGamePlay.ANIMATION_PLAYER_ID.KNOCKDOWN;
	public const int KNOCKDOWN_UP		= (int)DefineGamePlay.ANIMATION_PLAYER_ID.KNOCKDOWN_UP;
	public const int REVIVAL			= (int)DefineGamePlay.ANIMATION_PLAYER_ID.REVIVAL;
}
