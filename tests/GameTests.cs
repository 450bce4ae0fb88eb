using Xunit;

// 脚本有静态单例, 测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void StageDataIsReadFromJson()
    {
        GameDataManager data = new GameDataManager();
        string json = "{\"stage\":[{\"stageId\":1,\"stageName\":\"s1\",\"section\":[{\"sectionId\":1,\"answer_x\":5},{\"sectionId\":2,\"answer\":\"cat\"}]}]}";

        Assert.Equal(1, data.UpdateData(json));

        StageData stage = Assert.Single(Assert.Single(data.jsonDataList).stage);
        Assert.Equal("s1", stage.stageName);
        Assert.Equal(2, stage.section.Count);
        Assert.Equal(5, stage.section[0].answer_x);
        Assert.Equal("cat", stage.section[1].answer);
    }
}
