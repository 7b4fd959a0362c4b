/*
 * Lists the close-game modes; None is first, so it is the default value.
 */
namespace ClassLibraryApp.Models;

public enum CloseGameModes
{
    None,
    上架,
    一條龍,
    打圖,
    挖圖,
    關寧校廠,
    簽到
}
