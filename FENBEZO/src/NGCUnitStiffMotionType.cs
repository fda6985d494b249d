// 경직 모션 종류: Loop 는 경직 모션을 건너뛰고 (하던 모션을 이어서) 경직이 끝나면 저장된 상태로 돌아간다.
public static class NGCUnitStiffMotionType
{
	public const DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE Loop = DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE.SKIP_MOTION;
}
