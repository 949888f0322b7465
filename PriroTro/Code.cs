/*
 * Groups numeric codes as nested enums. evCode and opCode number events and requests by
 * declaration order, and dicCode numbers dictionary keys. EventCode, FPFEventCode and
 * ParameterCode reuse those numbers through int casts, so each of their members always equals the
 * member it names.
 */
using UnityEngine;

class Code
{
    /// <summary>
    /// Values count from 0 in declaration order, for example PlayerEnter is 4 and BreakDesk is 6.
    /// Inserting or reordering members shifts every later value and the EventCode and FPFEventCode
    /// entries cast from them.
    /// </summary>
    public enum evCode
    {
        Line,
        Dice,
        AddDesk,
        RemoveDesk,
        PlayerEnter,
        PlayerLeave,
        BreakDesk,
        SendCards,
        FirstCard,
        OutTurn,
        FPFTi,
        OutFPFCard,
        GetFPFCard,
        FPFWei,
        FPFHu,
        FPFPao,
        FPFPeng,
        FPFChi,
        GetFPFHuPengChiBoard,
        FPFBadCard,
        FPFHuangZhuang,
        ActionTurn,
        FPFResult,
        GetInteraction,
        BreakBoard,
        Message,
        ChangeState,
        ChangeReady,
        Charge,
        SameIp,
        SendGift
    }
    /// <summary>
    /// Numbered separately from OpCode below: UserLogin is 0 here but 1 in OpCode, so the two enums
    /// are not interchangeable.
    /// </summary>
    public enum opCode
    {
        UserLogin,
        Benefit,
        Record,
        Detail,
        Video,
        Feedback,
        Shop,
        CreateDesk,
        EnterDesk,
        LeaveDesk,
        BreakDesk,
        OutFPFCard,
        FPFHu,
        FPFPeng,
        FPFChi,
        CancelHuPengChiBoard,
        SendInteraction,
        ApplyBreakDesk,
        AgreeBreakDesk,
        RefreshCard,
        ChangeState,
        SameIp,
        PlayBack,
        SendGift
    }//客户端发起请求

    public enum dicCode
    {
        GID,
        Function,
        Hint
    }
    public enum EventCode
    {
        HintMSG = (int)evCode.Line,
        PlayerEnter = (int)evCode.PlayerEnter,
        PlayerLeave = (int)evCode.PlayerLeave,
        DismissRoom = (int)evCode.BreakDesk
    }
    public enum FPFEventCode
    {
        SendCard = (int)evCode.SendCards,
        SendFirtCard = (int)evCode.FirstCard,
        TurnOut = (int)evCode.OutTurn
    }
    public enum OpCode
    {
        GETINFO,
        UserLogin,
        RefreshFPFCard,
        Benefit,
        EnterQianFenfa,
        Feedback,
        CreateDesk,
        EnterDesk,
        LeaveDesk,
        OutFPFCard,
        PengFPF,
        ChiFPF,
        CancelFPF,
        HuFPF,
        Interaction,
        SendGift,
        ApplyDismissDesk,
        AgreeDismissDesk,
        GetRecords,
        GetRecordDetails,
        Video,
        PlayBack,
        ChangeState,
        SameIpFPF
    }//客户端发起请求
    public enum ParameterCode
    {
        Stamp = (int)dicCode.GID,
        CallBack = (int)dicCode.Function,
        Hint = (int)dicCode.Hint,
        /// <summary>
        /// Takes the value after Hint, which is 3.
        /// </summary>
        Reason,
        /// <summary>
        /// Explicit values restart the sequence: MSG is 99, GameCode 103 and SeatNumber 115,
        /// whatever precedes them.
        /// </summary>
        MSG = 99,
        GameCode = 103,
        SeatNumber = 115
    }
    public enum ReturnCode
    {
        Successed
    }
}
