/// <summary>
/// Empty type that the ToolboxBitmap attributes name to locate component bitmaps.
/// </summary>
internal class LPResFinder
{
}
