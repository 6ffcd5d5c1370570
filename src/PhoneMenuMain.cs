using UnityEngine;

/// <summary>
/// The hotline's first menu. Once the fire starts, the fire help menu becomes its next option.
/// </summary>
public class PhoneMenuMain : PhoneMenu {
    public PhoneMenu fireMenuHelp;
    public AudioClip fireMenuHelpVO;

    public void ActivateFireMenuHelp() {
        menuOptions.Add(fireMenuHelp);
        menuOptionsVO.Add(fireMenuHelpVO);
    }
}
