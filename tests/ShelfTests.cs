using System.IO;
using FairyGUI;
using Package1;
using UnityEngine;
using Xunit;

public class ShelfTests
{
    [Fact]
    public void FirstStartUnpacksTheStarterBooksAndARestartKeepsTheList()
    {
        App.Start();
        Assert.Equal(2, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.True(File.Exists(Path.Combine(App.Data, "book", "starter-2.pup")));
        BookModel.inst.DeleteBookByIndex(1, true);

        App.Start(keepData: true);
        Assert.Equal(1, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.False(File.Exists(Path.Combine(App.Data, "book", "starter-2.pup")));
        Assert.Empty(Engine.errors);
    }
}
