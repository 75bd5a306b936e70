// Stand-in for the DevExpress.Blazor enums that the plug-in passes to the stand-in components.
namespace DevExpress.Blazor;

public enum ButtonRenderStyle { Primary, Info, Success, Warning }

public enum CaptionPosition { Horizontal, Vertical }

public enum TabsRenderMode { Default, OnDemand }

public enum MemoResizeMode { Vertical, Disabled }

public enum GridSummaryItemType { None, Sum }

public enum GridSelectionMode { Single, Multiple }

public enum GridColumnSortOrder { None, Ascending, Descending }

public enum FlyoutPosition { Left, Right }

public enum FlyoutAnimationType { None, Slide }
