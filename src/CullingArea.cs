using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public enum CullingCameraOption_OutsideAllAreas
{
	PrintErrorHideAllGroups,
	PrintErrorShowAllGroups,
	HideAllGroups,
	ShowAllGroups
}

[System.Serializable]
public enum CullingCameraOption_OutsideAllAreas_Auto
{
	PrintErrorHideAllGroups,
	PrintErrorShowAllGroups,
	HideAllGroups,
	ShowAllGroups
}

[System.Serializable]
public enum CullingOptions
{
	_,
	Show,
	AlwaysHide
}

[System.Serializable]
public enum CullingOptions_Auto
{
	_,
	Show,
	AlwaysHide
}
