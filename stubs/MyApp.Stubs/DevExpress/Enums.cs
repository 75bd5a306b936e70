// Stand-in for the DevExpress.Blazor enums that the plug-in passes to the stand-in components.
namespace DevExpress.Blazor;

public enum ButtonRenderStyle { Primary, Info, Success, Warning }

public enum CaptionPosition { Vertical }

public enum TabsRenderMode { OnDemand }

public enum MemoResizeMode { Disabled }

public enum GridSummaryItemType { Sum }

public enum GridSelectionMode { Multiple }

public enum GridColumnSortOrder { None, Descending }

public enum FlyoutPosition { Left }

public enum FlyoutAnimationType { None }
