using UnityEngine;
using Xunit;
public class SmokeTests : SceneTest
{
    [Fact]
    public void SharkEatsSardine()
    {
        var handler = MakeShark();
        var school = Make("School");
        var fish = Make("Sardine", "Fish", school.transform);
        fish.transform.position = new Vector3(0, 0, 0.5f);
        fish.AddComponent<AiBehaviour>().enum_FishType = e_TYPES_OF_FISH.SARDINE;
        Sphere(fish, 0.5f, true);
        school.AddComponent<AiObjectsInScene>();
        Activate(school);
        EngineHost.RunSeconds(0.1f);
        Assert.Equal(1, GameManager.Instance.mi_fishesEaten);
        Assert.True(fish == null);
        Assert.True(school == null);
        var e = Quaternion.LookRotation(new Vector3(1,0,0)).eulerAngles;
        Assert.Equal(90f, e.y, 3);
        var q = Quaternion.Euler(30, 60, 10).eulerAngles;
        Assert.Equal(30f, q.x, 3); Assert.Equal(60f, q.y, 3); Assert.Equal(10f, q.z, 3);
    }
}
