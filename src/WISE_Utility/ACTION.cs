/*
 * Lists action values numbered from zero in declaration order, so default(ACTION) equals None.
 */
namespace WISE_Utility {
    public enum ACTION {
        None,
        GetDeviceInfo,
        Firmware_Update,
        UI_Update,
        UI_Reset,
        RuleUpdate_FormDevice,
        RuleUpdate_FormPC,
        RuleBackup,
        RuleDebug
    }
}
