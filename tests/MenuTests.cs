using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayLevelOneAndItsPlayButtonLoadLevelOne()
    {
        using Play play = new Play();
        play.StartLevel(1);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.NotNull(play.Find("Birds: 0/0"));
    }
}
