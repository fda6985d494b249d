/*
 * Registers one integer list with a MyFSMManager for each state id from 1 to 33, calling
 * AddCheckStateData once per id. Register runs the private builders in array order. Each builder
 * fills a fresh List<int> and passes it along with its own id, so the builder at array index i
 * always registers id i + 1. A false result from any builder stops the run, leaves later ids
 * unregistered, and makes Register report false. The lists are fixed in code, so changing one
 * state's entries means editing its builder.
 */
using UnityEngine;
using FENBEZO;
using System.Collections.Generic;

public class BSFSMCheckStatePlayer
{
    /// <summary>
    /// Every builder matches this signature so Register can hold them in one array and call them
    /// the same way. Each returns whatever AddCheckStateData returned.
    /// </summary>
    public delegate bool DelegateFunc(MyFSMManager manager);
    /// <summary>
    /// Calling this twice hands every id to AddCheckStateData again. How repeats are treated is
    /// decided by the manager.
    /// </summary>
    public static bool Register(MyFSMManager manager)
    {
        // Array position sets the registered id. Position 0 (RegisterIdle) gives 1, position 26
        // (RegisterStopIce) gives 27, and position 27 (RegisterChase) gives 28. The initializer
        // must list exactly 33 entries to match the declared size, or the code does not compile.
        DelegateFunc[] funcList =
        new DelegateFunc[33] {
		        RegisterIdle,RegisterMove,RegisterAttack,RegisterHit,RegisterDie,RegisterObjectIdle,
                RegisterObjectDraging,RegisterObjectDroping,RegisterObjectDragMove,RegisterFlee,RegisterObjectCheck,
                RegisterObjectLift,RegisterObjectLiftDown,RegisterObjectLiftIdle,RegisterObjectLiftMove,RegisterObjectLiftThrow,
                RegisterStun,RegisterBePushed, RegisterBePulled,RegisterSkillConStart,RegisterSkillConIdle,RegisterSkillConMove,
                RegisterSkillConAttack,RegisterKnockdown, RegisterRevival,RegisterKnockdownUp, RegisterStopIce,RegisterChase,
                RegisterStiff,RegisterAwake, RegisterHitUp,RegisterHitStand, RegisterAniPlay
            };

        // The bound is written separately from the array size, so adding a builder means raising
        // both. If only the array grows, the new entry is never called. If only the loop bound
        // grows, the loop reads past the end and throws.
        for (int i = 0; i < 33; i++)
        {
            bool state = funcList[i](manager);
            // The loop stops at the first failure, so later builders are never attempted. For
            // example, a false from RegisterHit (id 4) skips ids 5 to 33, and nothing here removes
            // ids 1 to 3.
            if (state == false) return false;
        }

        return true;
    }
    /*=====================
     * 등록 함수
     * ====================*/
    //-----------------------------------------------------
    // 등록 이름 : 0_FSM_Player_Idle
    //-----------------------------------------------------
    private static bool RegisterIdle(MyFSMManager manager)
    {
        // Id 1 gets the widest list, 18 entries: 1 itself, 2 to 5, 10, 11, 17 to 20, 24, 25 and 27
        // to 31. The number in the header comment above is one lower than the id actually passed.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(2);
        list.Add(28);
        list.Add(3);
        list.Add(4);
        list.Add(5);
        list.Add(11);
        list.Add(10);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(20);
        list.Add(24);
        list.Add(31);
        // Id 25 (registered by RegisterRevival) appears only in this list and in RegisterDie's
        // list.
        list.Add(25);
        list.Add(27);
        list.Add(30);
        list.Add(29);

        return manager.AddCheckStateData(1, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : 1_FSM_Player_Move
    //-----------------------------------------------------
    private static bool RegisterMove(MyFSMManager manager)
    {
        // This is Idle's list minus 25, 17 entries. The two lists are separate copies, so editing
        // one does not update the other.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(2);
        list.Add(28);
        list.Add(3);
        list.Add(4);
        list.Add(5);
        list.Add(11);
        list.Add(10);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(20);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        list.Add(30);
        list.Add(29);

        return manager.AddCheckStateData(2, list);
    }

    private static bool RegisterChase(MyFSMManager manager)
    {
        // Registers id 28 with Move's list minus 28, 16 entries. Unlike Idle and Move, this
        // state's own id is absent.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(2);
        list.Add(3);
        list.Add(4);
        list.Add(5);
        list.Add(11);
        list.Add(10);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(20);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        list.Add(30);
        list.Add(29);

        return manager.AddCheckStateData(28, list);
    }

    //-----------------------------------------------------
    // 등록 이름 : 2_FSM_Player_Attack
    //-----------------------------------------------------
    private static bool RegisterAttack(MyFSMManager manager)
    {
        // 13 entries. Compared with Move it drops 10, 11, 28 and 30, but it keeps 3, its own id.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(2);
        list.Add(3);
        list.Add(4);
        list.Add(5);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(20);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        list.Add(29);

        return manager.AddCheckStateData(3, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterHit
    //-----------------------------------------------------
    private static bool RegisterHit(MyFSMManager manager)
    {
        // Ten entries, with 10 added last after 29. The ids 2, 3, 20 and 24 are absent.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(4);
        list.Add(5);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(27);
        list.Add(31);
        list.Add(29);
        list.Add(10);

        return manager.AddCheckStateData(4, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterDie
    //-----------------------------------------------------
    private static bool RegisterDie(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        // The single entry is 25, the id RegisterRevival registers. No other id is listed for id
        // 5.
        list.Add(25);

        return manager.AddCheckStateData(5, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectIdle
    //-----------------------------------------------------
    private static bool RegisterObjectIdle(MyFSMManager manager)
    {
        // There is no 1 here. The list holds the object ids 6 to 9 plus the set 4, 5, 17, 18, 19,
        // 24, 27, 31. That eight-id set, called the shared set below, appears in every builder for
        // ids 6 to 16 and 20 to 23, though in varying order.
        List<int> list = new List<int>();

        list.Add(6);
        list.Add(7);
        list.Add(8);
        list.Add(9);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);

        return manager.AddCheckStateData(6, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectDraging
    //-----------------------------------------------------
    private static bool RegisterObjectDraging(MyFSMManager manager)
    {
        // Same 12 values as id 6, written as a separate copy, so a change to one list leaves the
        // other as is.
        List<int> list = new List<int>();

        list.Add(6);
        list.Add(7);
        list.Add(8);
        list.Add(9);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);

        return manager.AddCheckStateData(7, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectDroping
    //-----------------------------------------------------
    private static bool RegisterObjectDroping(MyFSMManager manager)
    {
        // Nine entries: 1 plus the shared set. Ids 10, 13 and 16 register these same nine values.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(8, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectDragMove
    //-----------------------------------------------------
    private static bool RegisterObjectDragMove(MyFSMManager manager)
    {
        // Combines both patterns: 1, the object ids 6 to 9, and the shared set, 13 entries.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(6);
        list.Add(7);
        list.Add(8);
        list.Add(9);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);

        return manager.AddCheckStateData(9, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterFlee
    //-----------------------------------------------------
    private static bool RegisterFlee(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        // Same nine values as id 8.
        return manager.AddCheckStateData(10, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectCheck
    //-----------------------------------------------------
    private static bool RegisterObjectCheck(MyFSMManager manager)
    {
        // Holds 1, 7 and 12 plus the shared set. 12 is the id RegisterObjectLift registers, and no
        // other list here contains 12.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(7);
        list.Add(12);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(11, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectLift
    //-----------------------------------------------------
    private static bool RegisterObjectLift(MyFSMManager manager)
    {
        // There is no 1 here: besides the shared set the only entry is 14,
        // RegisterObjectLiftIdle's id.
        List<int> list = new List<int>();

        list.Add(14);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(12, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectLiftDown
    //-----------------------------------------------------
    private static bool RegisterObjectLiftDown(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        // Same nine values as id 8.
        return manager.AddCheckStateData(13, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectLiftIdle
    //-----------------------------------------------------
    private static bool RegisterObjectLiftIdle(MyFSMManager manager)
    {
        // Holds 13 to 16 plus the shared set, 12 entries. Id 15 registers the same values.
        List<int> list = new List<int>();

        list.Add(14);
        list.Add(13);
        list.Add(15);
        list.Add(16);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(14, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectLiftMove
    //-----------------------------------------------------
    private static bool RegisterObjectLiftMove(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(14);
        list.Add(13);
        list.Add(15);
        list.Add(16);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(15, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterObjectLiftThrow
    //-----------------------------------------------------
    private static bool RegisterObjectLiftThrow(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        // Same nine values as id 8.
        return manager.AddCheckStateData(16, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterStun
    //-----------------------------------------------------
    private static bool RegisterStun(MyFSMManager manager)
    {
        // Five entries: 1, 5, 24, 27 and 31. The ids 4, 17, 18 and 19 are left out, including 17,
        // this state's own id.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(17, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterBePushed
    //-----------------------------------------------------
    private static bool RegisterBePushed(MyFSMManager manager)
    {
        // The shared set without 4, plus 1 and 10, nine entries. The list includes 18, its own id.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        list.Add(10);
        return manager.AddCheckStateData(18, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterBePulled
    //-----------------------------------------------------
    private static bool RegisterBePulled(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        // The single entry is 1, as for ids 25, 26, 30 and 32.
        list.Add(1);
        return manager.AddCheckStateData(19, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterSkillConStart
    //-----------------------------------------------------
    private static bool RegisterSkillConStart(MyFSMManager manager)
    {
        // Holds 21 plus the shared set. 21 is RegisterSkillConIdle's id.
        List<int> list = new List<int>();

        list.Add(21);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(27);
        list.Add(31);
        return manager.AddCheckStateData(20, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterSkillConIdle
    //-----------------------------------------------------
    private static bool RegisterSkillConIdle(MyFSMManager manager)
    {
        // Holds 21 to 23 plus the shared set, 11 entries. Id 22 registers the same values.
        List<int> list = new List<int>();

        list.Add(21);
        list.Add(22);
        list.Add(23);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        return manager.AddCheckStateData(21, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterSkillConMove
    //-----------------------------------------------------
    private static bool RegisterSkillConMove(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(21);
        list.Add(22);
        list.Add(23);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        return manager.AddCheckStateData(22, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterSkillConAttack
    //-----------------------------------------------------
    private static bool RegisterSkillConAttack(MyFSMManager manager)
    {
        // Drops 23 compared with ids 21 and 22, leaving ten entries.
        List<int> list = new List<int>();

        list.Add(21);
        list.Add(22);
        list.Add(5);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);
        return manager.AddCheckStateData(23, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterKnockdown
    //-----------------------------------------------------
    private static bool RegisterKnockdown(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        // The only entry is 26, RegisterKnockdownUp's id. That list holds only 1, so the lists
        // chain 24 to 26 to 1.
        list.Add(26);

        return manager.AddCheckStateData(24, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterKnockdownUp
    //-----------------------------------------------------
    private static bool RegisterKnockdownUp(MyFSMManager manager)
    {
        List<int> list = new List<int>();
        
        list.Add(1);
        // This builder is written before RegisterRevival in the file but is called after it,
        // because array position decides call order.
        return manager.AddCheckStateData(26, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterRevival
    //-----------------------------------------------------
    private static bool RegisterRevival(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        return manager.AddCheckStateData(25, list);
    }

    //-----------------------------------------------------
    // 등록 이름 : RegisterStopIce
    //-----------------------------------------------------
    private static bool RegisterStopIce(MyFSMManager manager)
    {
        // The shared set without 4, plus 1, eight entries.
        List<int> list = new List<int>();

        list.Add(1);
        list.Add(5);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);

        return manager.AddCheckStateData(27, list);
    }

    //-----------------------------------------------------
    // 등록 이름 : RegisterStiff
    //-----------------------------------------------------
    private static bool RegisterStiff(MyFSMManager manager)
    {
        // Eight entries with neither 1 nor 5: 3, 4 and the six ids 17, 18, 19, 24, 27, 31. This is
        // the only list holding 3 without 1.
        List<int> list = new List<int>();

        list.Add(3);
        list.Add(4);
        list.Add(17);
        list.Add(18);
        list.Add(19);
        list.Add(24);
        list.Add(31);
        list.Add(27);

        return manager.AddCheckStateData(29, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterAwake
    //-----------------------------------------------------
    private static bool RegisterAwake(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        // The single entry is 1.
        return manager.AddCheckStateData(30, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterHitUp
    //-----------------------------------------------------
    private static bool RegisterHitUp(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        // The only entry is 32, RegisterHitStand's id, whose list holds only 1. This gives a chain
        // 31 to 32 to 1, matching 24 to 26 to 1.
        list.Add(32);
        return manager.AddCheckStateData(31, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterHitStand
    //-----------------------------------------------------
    private static bool RegisterHitStand(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        list.Add(1);
        return manager.AddCheckStateData(32, list);
    }
    //-----------------------------------------------------
    // 등록 이름 : RegisterAniPlay
    //-----------------------------------------------------
    private static bool RegisterAniPlay(MyFSMManager manager)
    {
        List<int> list = new List<int>();

        // Id 33 gets an empty list, and how the manager treats an empty list is decided in
        // AddCheckStateData. 33 is the only id in 1 to 33 that appears in no list here.
        return manager.AddCheckStateData(33, list);
    }
    

}
