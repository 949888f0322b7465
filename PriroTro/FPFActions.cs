/*
 * Shows a hu/peng/chi/cancel choice for one card, read from the static board that EnableBoard sets
 * before activating this panel. OnEnable switches each button between its available and
 * unavailable variant. When hu is possible, peng and cancel first open a ConfirmOrCancel dialog,
 * which calls back by method name with a bool. Requests go through Core.joy1, naming the result
 * method, and a result without an error hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
public class FPFActions : MonoBehaviour {

    public static MyClasses.FPFHuPengChiBoard board;
    public FPFChi fpfchi;
    public ConfirmOrCancel confirmorcancel;

	// Use this for initialization
	void OnEnable () {
        // Runs in OnEnable rather than Start, so each activation reads the current board.
        transform.FindChild("hu/1").gameObject.SetActive(board.hu);
        transform.FindChild("hu/0").gameObject.SetActive(!board.hu);
        transform.FindChild("peng/1").gameObject.SetActive(board.peng);
        transform.FindChild("peng/0").gameObject.SetActive(!board.peng);
        transform.FindChild("chi/1").gameObject.SetActive(board.chi);
        transform.FindChild("chi/0").gameObject.SetActive(!board.chi);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The board must be assigned before "action" is activated, so that OnEnable sees the new
    /// values.
    /// </summary>
    public static void EnableBoard(MyClasses.FPFHuPengChiBoard action)
    {
        Core.windows["FPF"].transform.FindChild("bichi/action").gameObject.SetActive(false);
        Core.windows["FPF"].transform.FindChild("bichi/selected").gameObject.SetActive(false);
        Core.windows["FPF"].transform.FindChild("bichi/selecting").gameObject.SetActive(false);

        board = action;
        Core.windows["FPF"].transform.FindChild("action").gameObject.SetActive(true);
    }

    public static void Disable()
    {
        Core.windows["FPF"].transform.FindChild("action").gameObject.SetActive(false);
        Core.windows["FPF"].transform.FindChild("bichi/action").gameObject.SetActive(false);
        Core.windows["FPF"].transform.FindChild("bichi/selected").gameObject.SetActive(false);
        Core.windows["FPF"].transform.FindChild("bichi/selecting").gameObject.SetActive(false);
    }

    public void HU()
    {
        Core.joy1.FPFHu(gameObject,"HuResult");
    }

    void HuResult(Dictionary<byte, object> paras)
    {
        // On an error the panel stays open, so another choice can be made.
        if (Core.HasError(paras)) { return; }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// When hu is available, peng first asks for confirmation; HUPeng receives the answer.
    /// </summary>
    public void PENG()
    {
        if (board.hu)
        {
            confirmorcancel.gameObject.SetActive(true);
            confirmorcancel.Open(gameObject, "HUPeng");
        }
        else
        {
            Core.joy1.FPFPeng(gameObject, "PengResult");
        }
    }

    /// <summary>
    /// ConfirmOrCancel calls this by name. A false answer sends nothing and leaves the panel open.
    /// </summary>
    void HUPeng(bool result)
    {
        if (result)
        {
            Core.joy1.FPFPeng(gameObject, "PengResult");
        }
    }

    /// <summary>
    /// Chi is handed to FPFChi with the card; no request is sent from here.
    /// </summary>
    public void CHI()
    {
        fpfchi.Go(board.card);
    }

    /// <summary>
    /// Follows the same confirmation path as PENG when hu is available.
    /// </summary>
    public void CANCLE()
    {
        if (board.hu)
        {
            confirmorcancel.gameObject.SetActive(true);
            confirmorcancel.Open(gameObject, "HUCancel");
        }
        else
        {
            Core.joy1.FPFCancle(gameObject, "CancleResult");
        }
    }

    void HUCancel(bool result)
    {
        if (result)
        {
            Core.joy1.FPFCancle(gameObject, "CancleResult");
        }
    }

    void PengResult(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras)) { return; }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A successful cancel shows a hint before the panel is hidden.
    /// </summary>
    void CancleResult(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras)) { return; }
        Creat.Hint("您选择了取消");
        gameObject.SetActive(false);
    }
}
