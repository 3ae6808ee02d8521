// Stand-in for Office's enumerations: the members the add-in names, with Office's documented values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoTriStateMixed = -2 }
    public enum MsoAlignCmd { msoAlignLefts = 0, msoAlignCenters = 1, msoAlignRights = 2, msoAlignTops = 3, msoAlignMiddles = 4, msoAlignBottoms = 5 }
    public enum MsoShapeType { msoAutoShape = 1, msoChart = 3, msoFreeform = 5, msoGroup = 6, msoLine = 9, msoPicture = 13, msoPlaceholder = 14, msoTextBox = 17, msoTable = 19, msoSmartArt = 24 }
    public enum MsoAutoShapeType { msoShapeNotPrimitive = 138, msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeRoundedRectangle = 5, msoShapeFrame = 158, msoShapeDonut = 18 }
    public enum MsoBaselineAlignment { msoBaselineAlignMixed = -2, msoBaselineAlignCenter = 3, msoBaselineAlignAuto = 5 }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3 }
    public enum MsoFillType { msoFillSolid = 1, msoFillGradient = 3, msoFillTextured = 4, msoFillPicture = 6 }
    public enum MsoGradientStyle { msoGradientHorizontal = 1, msoGradientVertical = 2 }
    public enum MsoReflectionType { msoReflectionTypeMixed = -2, msoReflectionTypeNone = 0 }
    public enum MsoScaleFrom { msoScaleFromTopLeft = 0, msoScaleFromMiddle = 1, msoScaleFromBottomRight = 2 }
    public enum MsoSoftEdgeType { msoSoftEdgeTypeMixed = -2, msoSoftEdgeTypeNone = 0 }
    public enum MsoThemeColorIndex { msoNotThemeColor = 0, msoThemeColorText1 = 13, msoThemeColorBackground1 = 14, msoThemeColorText2 = 15, msoThemeColorBackground2 = 16, msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6, msoThemeColorAccent3 = 7, msoThemeColorAccent4 = 8, msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10 }
    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }
    public enum PpGuideOrientation { ppHorizontalGuide = 1, ppVerticalGuide = 2 }
    public enum PpPasteDataType { ppPasteDefault = 0, ppPasteBitmap = 1, ppPasteJPG = 5, ppPastePNG = 6 }
    public enum PpExportMode { ppRelativeToSlide = 1 }
    public enum PpShapeFormat { ppShapeFormatGIF = 0, ppShapeFormatJPG = 1, ppShapeFormatPNG = 2, ppShapeFormatBMP = 3 }
    public enum PpSlideShowRangeType { ppShowAll = 1, ppShowNamedSlideShow = 3 }
    public enum PpWindowState { ppWindowNormal = 1, ppWindowMinimized = 2, ppWindowMaximized = 3 }
}
