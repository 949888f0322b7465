using UnityEngine;

class Code
{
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
}
