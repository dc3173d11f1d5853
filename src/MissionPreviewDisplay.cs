using TaltaDor.DataModel;
using UnityEngine;

/// <summary>
/// Shows a mission's name and its preview images from the data model: each preview id names a sprite
/// of the mission's atlas, found at the mission's path.
/// </summary>
public class MissionPreviewDisplay : MonoBehaviour
{
    public UILabel nameLabel;
    public UISpriteProxy[] previewImages;

    public void SetMission(string missionId)
    {
        Mission mission;
        if (!Model.Instance.Missions.TryGetValue(missionId, out mission))
        {
            Log.Error("MissionPreviewDisplay: no mission {0}", missionId);
            return;
        }
        nameLabel.text = TranslateManager.Instance.Get(mission.Name);
        for (int i = 0; i < previewImages.Length && mission.PreviewIds != null && i < mission.PreviewIds.Count; i++)
            previewImages[i].ChangeAsset(mission.PreviewIds[i], mission.Path);
    }
}
