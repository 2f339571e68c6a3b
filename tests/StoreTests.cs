/*
 * Tests the cloud store: loading, books grouped by tag with thumbnails and badges, the preview,
 * downloading to the shelf, server failures and the shelf limit. OpenStore waits out the loading
 * view, and Download taps an item's button and waits until that item's download is over and no
 * loading view remains. Failure cases edit the test server's catalogue or move its stored file,
 * and restore them in finally so later tests see the original data.
 */
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

public class StoreTests : AppTest
{
    /// <summary>
    /// Path prefix of the book list in the first tag section.
    /// </summary>
    const string Books = "CloudBookStoreView/ListViewStore/0/ListBooks/";

    /// <summary>The store open with its list in.</summary>
    static void OpenStore()
    {
        App.Start();
        App.Do("tap NewBookShelfView/BtnCloud");
        App.Until(() => App.Top == "CloudBookStoreView");
    }

    static void Download(string item)
    {
        App.Do("tap " + item + "/BtnDownload");
        // The item's data is its Goods record, whose ID is what the model tracks; the loading view
        // is awaited as well as the download flag.
        App.Until(() => !StoreBookModel.inst.IsDownloading(((Goods)Player.Find(item).data).ID) && App.Top != "LoadingView");
    }

    [Fact]
    public void TheStoreShowsLoadingThenItsBooksByTagWithThumbnailsStatesAndTheNewBadge()
    {
        App.Start();
        // Touching directly lets the test see LoadingView before the store list arrives.
        GObject cloud = Player.Find("NewBookShelfView/BtnCloud");
        Stage.inst.TouchBegin(cloud);
        Stage.inst.TouchEnd(cloud);
        Assert.Equal("LoadingView", App.Top);
        App.Until(() => App.Top == "CloudBookStoreView");

        Assert.Equal(Texts.inst.GetText("tagAnimals"), App.Text("CloudBookStoreView/ListViewStore/0/TxtSort"));
        Assert.Equal(Texts.inst.GetText("tagFairytales"), App.Text("CloudBookStoreView/ListViewStore/1/TxtSort"));
        Assert.Equal(2, App.Get<GList>("CloudBookStoreView/ListViewStore/1/ListBooks").numItems);
        Assert.Equal("Normal", App.Page(Books + "0", "BookStatus"));
        // The NewTips controller is 1 on the first book and 0 on the second, so only the first
        // shows the new badge.
        Assert.Equal(1, App.Get<GComponent>(Books + "0").GetController("NewTips").selectedIndex);
        Assert.Equal(0, App.Get<GComponent>(Books + "1").GetController("NewTips").selectedIndex);
        // Thumbnails load after the list; once shown, a copy is stored under cloudbookthumb by the
        // book's store name.
        App.Until(() => App.Get<GLoader>(Books + "0/ComponentBook/ImgSample").texture != null);
        Assert.True(File.Exists(Path.Combine(App.Data, "cloudbookthumb", "store-001.png")));
    }

    [Fact]
    public void WithTheServerStoppedOrAnsweringAnErrorTheStoreSaysItCannotConnect()
    {
        App.Start();
        Player.Configure(App.Data, "http://127.0.0.1:1", App.Device);
        App.Do("tap NewBookShelfView/BtnCloud");
        App.Until(() => App.Top == "ModelConfirmView");
        Assert.Equal(Texts.inst.GetText("connect store fail"), App.Confirm());

        // A fresh App.Start sets the real server address again before the second case.
        App.Start();
        // The server stays up but the StoreAddr entry is withheld until the confirm view appears.
        App.WithAddressMissing("StoreAddr", () => App.Top == "ModelConfirmView", "tap NewBookShelfView/BtnCloud");
        Assert.Equal(Texts.inst.GetText("connect store fail"), App.Confirm());
    }

    [Fact]
    public void ABookOpensItsPreviewWithItsDetailsAndBothCloseButtonsCloseIt()
    {
        OpenStore();
        App.Do("tap " + Books + "1");
        Assert.Equal("BookPreviewView", App.Top);
        Assert.Equal("The Fox and the Golden Key", ((Goods)Player.Find(Books + "1").data).Name);
        Assert.Equal("A clever fox finds a magic key", App.Text("BookPreviewView/Txt01Title"));
        Assert.Equal("Lily Moss", App.Text("BookPreviewView/Txt02"));
        Assert.Equal("10", App.Text("BookPreviewView/Txt04"));
        // The cover is loaded from the server's thumb/storebook path.
        Assert.EndsWith("/thumb/storebook/store-002.png", App.Get<GLoader>("BookPreviewView/ImgLoaderCover").url);
        App.Do("tap BookPreviewView/BtnClose");
        Assert.Equal("CloudBookStoreView", App.Top);
        App.Do("tap " + Books + "1", "tap BookPreviewView/BtnBGClose");
        Assert.Equal("CloudBookStoreView", App.Top);
    }

    [Fact]
    public void ADownloadedBookIsOpenAndFirstOnTheShelfAndCannotBeDownloadedTwice()
    {
        OpenStore();
        GObject download = Player.Find(Books + "0/BtnDownload");
        // A second tap during the download must not start another; the count of three afterwards
        // proves only one was added.
        Stage.inst.TouchBegin(download);
        Stage.inst.TouchEnd(download);
        Stage.inst.TouchBegin(download);
        Stage.inst.TouchEnd(download);
        App.Until(() => StoreBookModel.inst.GetStoreBook(1).GetState() == "Open");

        Assert.Equal(100, StoreBookModel.inst.GetStoreBook(1).GetDownloadPercent());
        Assert.Equal(3, BookModel.inst.GetBookCount());
        // The downloaded book is first on the shelf and saved to books.json.
        Assert.Equal("store-001.pup", BookModel.inst.GetBookInfo(0).bookFile);
        Assert.Contains("store-001.pup", File.ReadAllText(Path.Combine(App.Data, "books.json")));
        // The short wait lets the list refresh its BookStatus page to Open.
        App.Do("wait 0.1");
        Assert.Equal("Open", App.Page(Books + "0", "BookStatus"));
        App.Do("tap " + Books + "0/BtnDownload");
        // Tapping download on an open book only says it already exists.
        Assert.Equal(Texts.inst.GetText("book exist"), App.Confirm());
    }

    [Fact]
    public void AtTheShelfLimitADownloadOpensTheUnlockPanel()
    {
        App.Start();
        App.ParentMode();
        App.MakeBook();
        App.MakeBook();
        App.Do("tap NewBookShelfView/BtnCloud");
        App.Until(() => App.Top == "CloudBookStoreView");
        App.Do("tap " + Books + "0/BtnDownload");
        // At the limit the download opens the unlock panel and the count stays at four.
        Assert.Equal("SysAddShelfView", App.Top);
        Assert.Equal(4, BookModel.inst.GetBookCount());
    }

    [Fact]
    public void ABookTheServerDoesNotKnowOrWillNotSendFailsAndGoesBackToNormal()
    {
        OpenStore();
        string catalogue = Path.Combine(App.Server.DataDir, "catalogue.json");
        string saved = File.ReadAllText(catalogue);
        try
        {
            // Renumbering the book from 1 to 91 in the server's catalogue makes the server not
            // know the ID the client asks for; the file is restored even if the wait times out.
            File.WriteAllText(catalogue, saved.Replace("\"ID\": 1,", "\"ID\": 91,"));
            App.Do("tap " + Books + "0/BtnDownload");
            App.Until(() => App.Top == "ModelConfirmView");
        }
        finally
        {
            File.WriteAllText(catalogue, saved);
        }
        Assert.Equal(Texts.inst.GetText("download store book fail"), App.Confirm());
        // After a failure the book returns to Normal and nothing is added to the shelf.
        Assert.Equal("Normal", StoreBookModel.inst.GetStoreBook(1).GetState());
        Assert.Equal(2, BookModel.inst.GetBookCount());

        // Second case: the catalogue is right but the stored file is moved away so the server
        // cannot send it.
        string file = Path.Combine(App.Server.StorageDir, "bookstore", "store-001.pup");
        File.Move(file, file + ".away");
        try
        {
            App.Do("tap " + Books + "0/BtnDownload");
            App.Until(() => App.Top == "ModelConfirmView");
        }
        finally
        {
            File.Move(file + ".away", file);
        }
        Assert.Equal(Texts.inst.GetText("download store book fail"), App.Confirm());
        Assert.Equal("Normal", StoreBookModel.inst.GetStoreBook(1).GetState());
        Assert.Equal(2, BookModel.inst.GetBookCount());
    }

    [Fact]
    public void TheOpenButtonOfADownloadedBookOpensTheReader()
    {
        OpenStore();
        Download(Books + "0");
        App.Do("tap " + Books + "0/BtnOpen");
        Assert.Equal("KidsReadingView", App.Top);
        // The reader replaces the store, so it is the only child of GRoot.
        Assert.Equal(1, GRoot.inst.numChildren);
        // The downloaded book opens on its cover, page 0 of 8.
        Assert.Equal("0/8", App.Text("KidsReadingView/TxtPage"));

        App.Do("tap KidsReadingView/BtnClose", "tap NewBookShelfView/BtnCloud");
        App.Until(() => App.Top == "CloudBookStoreView");
        // The preview's open button, like the list's, opens the reader alone on screen.
        App.Do("tap " + Books + "0", "tap BookPreviewView/BtnOpen");
        Assert.Equal("KidsReadingView", App.Top);
        Assert.Equal(1, GRoot.inst.numChildren);
    }
}
