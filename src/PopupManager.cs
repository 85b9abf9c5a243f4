/*
 * Shows rate and update prompts driven by the EvlanixInterface that InterfaceManager delivers.
 * Button clicks open the configured link and raise onRateSure or onUpdateSure. Each prompt carries
 * a tag, 200 for rate and 250 for update, that _onAlertViewClick uses to tell them apart.
 * ShowAlertView only logs a message.
 */
using UnityEngine;
using System;

/// <summary>
/// popup管理器
/// </summary>
public class PopupManager : SingletonMonoBehaviour<PopupManager>
{

    public event Action onUpdateSure = null;
    public event Action onRateSure = null;

    EvlanixInterface _hlInterface;
    // Use this for initialization
    void Start()
    {
        InterfaceManager.Instance.onInterfaceFinish += HandleonInterfaceFinish;
    }

    void HandleonInterfaceFinish(EvlanixInterface obj)
    {
        _hlInterface = obj;

    }

    /// <summary>
    /// Does nothing until the interface has arrived and comment_ctrl_switch is 1.
    /// </summary>
    public void ShowRate()
    {
        if (_hlInterface != null && _hlInterface.comment_ctrl_switch == 1)
        {
            string strMsg = _hlInterface.comment_content;
            string strOkStr = _hlInterface.comment_btnok;
            string strCancelStr = _hlInterface.comment_btncancel;
            ShowAlertView(string.Empty, 200, strMsg, strOkStr, strCancelStr);
        }
    }

    public void ShowUpdate()
    {
        if (_hlInterface != null && _hlInterface.itunes_update_ctrl_switch == 1)
        {
            ShowAlertView(string.Empty, 250, _hlInterface.itunes_update_content, _hlInterface.itunes_update_btnok, _hlInterface.itunes_update_btncancel);
        }
    }

    public void ShowAlertView(string title, int tag, string msg, string btnOK, string btnCancel)
    {
        Debug.Log("show dummy alert view");
    }

    private void _onAlertViewClick(string msg)
    {
        // Expects "tag,button"; for example, "250,1" (tag 250, button 1) opens itunes_updated_url
        // and raises onUpdateSure, and any other button value does nothing. Fewer than two parts,
        // or non-numeric parts, throw.
        string[] strArr = msg.Split(',');
        int tag = System.Convert.ToInt32(strArr[0]);
        int btnRet = System.Convert.ToInt32(strArr[1]);

        if (tag == 200)
        {
            if (btnRet == 1)
            {
                Application.OpenURL(_hlInterface.comment_download_link);

                if (onRateSure != null)
                {
                    onRateSure();
                }
            }
        }
        else if (tag == 250)
        {
            if (btnRet == 1)
            {
                Application.OpenURL(_hlInterface.itunes_updated_url);

                if (onUpdateSure != null)
                {
                    onUpdateSure();
                }
            }

        }


    }

}
