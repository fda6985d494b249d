/*
 * Builds a monster state table for a MyFSMManager. Register calls 34 static helpers through one
 * delegate array, and each helper fills a new list of FSM_MON_STATE ids and passes it with a
 * single key state to AddCheckStateData. Registration stops at the first helper that returns
 * false, so Register then reports false and every later key is left out. Several helpers register
 * under a key that differs from their name, such as RegisterHitUp for HIT_DOWN.
 */
using System.Collections.Generic;
using FENBEZO;

public class BSFSMCheckStateMonster {	
	/// <summary>
	/// Signature shared by every Register helper so they can sit in the one array that Register
	/// walks; a new helper must match it and be added to that array, or it is never called.
	/// </summary>
	public delegate bool DelegateFunc( MyFSMManager manager );
	
	public BSFSMCheckStateMonster() {
	}
	
	/// <summary>
	/// Returns true only when all 34 helpers succeed. Each call builds fresh lists, so running it
	/// twice on one manager passes every key again; whether that second run fails depends on what
	/// AddCheckStateData returns for a key it already holds.
	/// </summary>
	public static bool Register( MyFSMManager manager ) {
		DelegateFunc[] f = new DelegateFunc[]{
			RegisterIdle,
			RegisterChase,
			RegisterHit,
			RegisterDie,
			RegisterReturn,
			RegisterAttack,
			RegisterDisppear,
			RegisterStun,
			RegisterBePushed,
			RegisterBePulled,
			RegisterObjectLift,
			RegisterObjectLiftThrow,
			RegisterObjectLiftChase,
			RegisterObjectLiftTo,
			RegisterObjectIdle,
			RegisterDelay,
			RegisterKnockdown,
			RegisterSleep,
			RegisterSleepIdle,
			RegisterWakeUp,
			RegisterRandomBackdownMove,
			RegisterRandomPatrol,
			RegisterHitUp,
			RegisterAniPlay,
			RegisterHitStand,
			RegisterStopIce,
			RegisterSpawn,
			RegisterGuard,
			RegisterObserve,
			RegisterKnockdownUp,
			RegisterEnd,
			RegisterStiff,
			RegisterDieAnicurve,
			RegisterWaitGameClearProc,
		};

		// Array order, not source order, sets registration order: IDLE first, WAIT_GAME_CLEAR_PROC
		// last. If RegisterStun, the eighth entry, returns false, the loop exits with false before
		// BEPUSHED or any of the 26 later keys is registered.
		for (int index=0; index < f.Length; ++index) {
			if (f[index](manager) == false) return false;
		}
		return true;
	}
	
	/// <summary>
	/// END is registered with an empty list, as DISAPPEAR is below, so the key reaches the manager
	/// with no state ids attached.
	/// </summary>
	static bool RegisterEnd( MyFSMManager manager ) {
		List<int> list = new List<int>();
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.END, list);
	}	
	
	/// <summary>
	/// OBSERVE gets 14 ids: five movement and combat states, DIE and HIT, then seven reaction
	/// states. OBSERVE itself is absent, unlike IDLE and CHASE, whose lists include their own key.
	/// </summary>
	static bool RegisterObserve( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );

		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		
		// STUN through STIFF form a seven-id block repeated in the GUARD, IDLE, CHASE and ATTACK
		// lists; each list is built separately, so editing one does not change the others.
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBSERVE, list);
	}

	/// <summary>
	/// GUARD's list equals OBSERVE's with GUARD replaced by OBSERVE, 14 ids in all.
	/// </summary>
	static bool RegisterGuard( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );

		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );

		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.GUARD, list);
	}

	/// <summary>
	/// SPAWN carries a single id, OBSERVE.
	/// </summary>
	static bool RegisterSpawn( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.SPAWN, list);
	}
	
	/// <summary>
	/// IDLE has the longest list, 20 ids, and includes IDLE itself; RANDOM_PATROL and
	/// ATTACK_ANI_PLAY are what it adds over CHASE's 18.
	/// </summary>
	static bool RegisterIdle( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.RETURN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.SLEEP );
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_PATROL );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK_ANI_PLAY );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.IDLE, list);
	}
	
	/// <summary>
	/// CHASE's 18 ids are IDLE's list without RANDOM_PATROL and ATTACK_ANI_PLAY, and CHASE itself
	/// is included.
	/// </summary>
	static bool RegisterChase( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.RETURN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.SLEEP );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.CHASE, list);
	}
	
	/// <summary>
	/// HIT's 12 ids include HIT itself but, unlike the IDLE and CHASE lists, have no OBSERVE,
	/// KNOCKDOWN or STOP_ICE.
	/// </summary>
	static bool RegisterHit( MyFSMManager manager ) {
		List<int> list = new List<int>();

		list.Add ((int) DefineBS.FSM_MON_STATE.IDLE );
		list.Add ((int) DefineBS.FSM_MON_STATE.HIT );
		list.Add ((int) DefineBS.FSM_MON_STATE.CHASE );
		
		list.Add ((int) DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ((int) DefineBS.FSM_MON_STATE.GUARD );
		list.Add ((int) DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ((int) DefineBS.FSM_MON_STATE.DIE );

		list.Add ((int) DefineBS.FSM_MON_STATE.STUN );
		list.Add ((int) DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ((int) DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ((int) DefineBS.FSM_MON_STATE.HIT_DOWN );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.HIT, list);
	}
	
	/// <summary>
	/// DIE and DIE_ANICURVE receive the same two ids, DISAPPEAR and WAIT_GAME_CLEAR_PROC, each in
	/// its own list instance.
	/// </summary>
	static bool RegisterDie( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DISAPPEAR );
		list.Add ( (int)DefineBS.FSM_MON_STATE.WAIT_GAME_CLEAR_PROC );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.DIE, list);
	}
	
	static bool RegisterDieAnicurve( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DISAPPEAR );
		list.Add ( (int)DefineBS.FSM_MON_STATE.WAIT_GAME_CLEAR_PROC );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.DIE_ANICURVE, list);
	}
	
	/// <summary>
	/// WAIT_GAME_CLEAR_PROC lists DIE, DIE_ANICURVE and ATTACK_ANI_PLAY. The first two also name
	/// WAIT_GAME_CLEAR_PROC in their own lists; ATTACK_ANI_PLAY's list does not.
	/// </summary>
	static bool RegisterWaitGameClearProc( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE_ANICURVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK_ANI_PLAY );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.WAIT_GAME_CLEAR_PROC, list);
	}

	/// <summary>
	/// RETURN carries four ids: IDLE, OBJECT_IDLE, SLEEP and STIFF.
	/// </summary>
	static bool RegisterReturn( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.SLEEP );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.RETURN, list);
	}
	
	/// <summary>
	/// ATTACK's 16 ids are CHASE's list without RETURN and SLEEP, and ATTACK itself is included.
	/// </summary>
	static bool RegisterAttack( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_MOVE );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.ATTACK, list);
	}

	/// <summary>
	/// This helper registers DISAPPEAR with an empty list; DISAPPEAR appears elsewhere only in the
	/// DIE and DIE_ANICURVE lists.
	/// </summary>
	static bool RegisterDisppear( MyFSMManager manager ) {
		List<int> list = new List<int>();
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.DISAPPEAR, list);
	}
	
	/// <summary>
	/// STUN's four ids are IDLE, DIE and the two down states, KNOCKDOWN and HIT_DOWN.
	/// </summary>
	static bool RegisterStun( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ((int) DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );

		list.Add( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.STUN, list);
	}
	
	/// <summary>
	/// BEPUSHED's 10 ids include BEPUSHED itself and the other push and knock ids, but no HIT,
	/// ATTACK or STOP_ICE.
	/// </summary>
	static bool RegisterBePushed( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.BEPUSHED, list);
	}
	
	/// <summary>
	/// BEPULLED carries only IDLE, while most other lists include BEPULLED.
	/// </summary>
	static bool RegisterBePulled( MyFSMManager manager ) {
		List<int> list = new List<int>();

		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.BEPULLED, list);
	}
	
	/// <summary>
	/// OBJECT_LIFT gets OBJECT_IDLE plus the eight-id block DIE, HIT, STUN, BEPUSHED, BEPULLED,
	/// KNOCKDOWN, HIT_DOWN, STOP_ICE, which the next four object helpers also append in the same
	/// order.
	/// </summary>
	static bool RegisterObjectLift( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBJECT_LIFT, list);
	}
	
	/// <summary>
	/// The key here is OBJECT_THROW; its list is IDLE and CHASE plus the eight-id block.
	/// </summary>
	static bool RegisterObjectLiftThrow( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBJECT_THROW, list);
	}
	
	/// <summary>
	/// The key here is OBJECT_CHASE; its list names OBJECT_IDLE, OBJECT_THROW, OBJECT_CHASE itself
	/// and RETURN before the block.
	/// </summary>
	static bool RegisterObjectLiftChase( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_THROW );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.RETURN );

		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBJECT_CHASE, list);
	}
	
	/// <summary>
	/// The key here is OBJECT_MOVE, the id that the IDLE, CHASE and ATTACK lists contain; its own
	/// list starts with OBJECT_LIFT, IDLE and OBJECT_IDLE.
	/// </summary>
	static bool RegisterObjectLiftTo( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_LIFT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBJECT_MOVE, list);
	}
	
	/// <summary>
	/// OBJECT_IDLE includes itself, OBJECT_CHASE, OBJECT_THROW and RANDOM_PATROL before the block.
	/// </summary>
	static bool RegisterObjectIdle( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_THROW );
		list.Add ( (int)DefineBS.FSM_MON_STATE.RANDOM_PATROL );

		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.OBJECT_IDLE, list);
	}
	
	/// <summary>
	/// DELAY carries only IDLE.
	/// </summary>
	static bool RegisterDelay( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.DELAY, list);
	}
	
	/// <summary>
	/// KNOCKDOWN's single id is KNOCKDOWN_UP, whose own list holds IDLE and STOP_ICE.
	/// </summary>
	static bool RegisterKnockdown( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN_UP );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.KNOCKDOWN, list);
	}
	
	static bool RegisterKnockdownUp( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.KNOCKDOWN_UP, list);
	}
	
	/// <summary>
	/// SLEEP, SLEEP_IDLE and WAKE_UP chain by list: SLEEP names SLEEP_IDLE, SLEEP_IDLE names
	/// WAKE_UP, each alongside DIE, and WAKE_UP's list is much wider.
	/// </summary>
	static bool RegisterSleep( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.SLEEP_IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.SLEEP, list);
	}
	
	static bool RegisterSleepIdle( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.WAKE_UP );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.SLEEP_IDLE, list);
	}
	
	/// <summary>
	/// WAKE_UP lists IDLE and CHASE followed by the same eight-id block, DIE through STOP_ICE, that
	/// the object helpers use.
	/// </summary>
	static bool RegisterWakeUp( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT);

		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.WAKE_UP, list);
	}
	
	/// <summary>
	/// RANDOM_BACKDOWN_MOVE lists IDLE, CHASE, GUARD and ATTACK, then the eight-id block and STIFF;
	/// neither OBSERVE nor its own key appears.
	/// </summary>
	static bool RegisterRandomBackdownMove( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.GUARD );
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );

		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.RANDOM_BACKDOWN_MOVE, list);
	}
	
	/// <summary>
	/// RANDOM_PATROL lists IDLE, OBJECT_IDLE and CHASE, then the eight-id block and STIFF; IDLE and
	/// OBJECT_IDLE are also the only two lists that name RANDOM_PATROL.
	/// </summary>
	static bool RegisterRandomPatrol( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBJECT_IDLE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );

		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STIFF );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.RANDOM_PATROL, list);
	}
	
	/// <summary>
	/// Despite the helper's name the key is HIT_DOWN, and its only id is HITSTAND.
	/// </summary>
	static bool RegisterHitUp( MyFSMManager manager ) {
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HITSTAND );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.HIT_DOWN, list);
	}
	
	/// <summary>
	/// The key is ATTACK_ANI_PLAY; its four ids are IDLE, OBSERVE, DIE and DIE_ANICURVE.
	/// </summary>
	static bool RegisterAniPlay( MyFSMManager manager ) {
		
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.OBSERVE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE_ANICURVE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.ATTACK_ANI_PLAY, list);
	}

	/// <summary>
	/// HITSTAND, the single id in HIT_DOWN's list, carries CHASE, DIE, BEPULLED and STOP_ICE.
	/// </summary>
	static bool RegisterHitStand( MyFSMManager manager ) {
		List<int> list = new List<int>();

		list.Add ( (int)DefineBS.FSM_MON_STATE.CHASE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.HITSTAND, list);
	}
	
	/// <summary>
	/// STOP_ICE carries IDLE and DIE, though STOP_ICE itself appears in most combat and object
	/// lists.
	/// </summary>
	static bool RegisterStopIce( MyFSMManager manager ) {
		List<int> list = new List<int>();
		list.Add ( (int)DefineBS.FSM_MON_STATE.IDLE );
		list.Add ( (int)DefineBS.FSM_MON_STATE.DIE );
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.STOP_ICE, list);
	}
	
	/// <summary>
	/// STIFF lists ATTACK and the seven hit reactions HIT through STOP_ICE, eight ids in all.
	/// </summary>
	static bool RegisterStiff( MyFSMManager manager ){
		List<int> list = new List<int>();
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.ATTACK );
		
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STUN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPUSHED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.BEPULLED );
		list.Add ( (int)DefineBS.FSM_MON_STATE.KNOCKDOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.HIT_DOWN );
		list.Add ( (int)DefineBS.FSM_MON_STATE.STOP_ICE );
		
		return manager.AddCheckStateData((int)DefineBS.FSM_MON_STATE.STIFF, list);
	}
}
