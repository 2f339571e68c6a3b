/*
 * Tests the home shelf: unpacking the starter books, the opening animation, page dots, kids and
 * parent mode, editing, deleting and reordering books, and the back key. Each test begins with
 * App.Start on fresh data; App.Start(keepData: true) acts as a restart, so a check after it shows
 * that a change reached books.json or the book folder. Index 0 on the shelf holds the newest book,
 * which is why a made book is tapped at index 0.
 */
using System;
using System.IO;
using FairyGUI;
using UnityEngine;
using Xunit;

public class ShelfTests : AppTest
{
    /// <summary>
    /// Used both as a view path and as the expected top-view name.
    /// </summary>
    const string Shelf = "NewBookShelfView";

    [Fact]
    public void FirstStartUnpacksTheStarterBooksAndARestartKeepsTheList()
    {
        App.Start();
        Assert.Equal(2, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.True(File.Exists(Path.Combine(App.Data, "book", "starter-2.pup")));
        // Deleting through BookModel skips the dialog; the restart then shows both the entry and
        // its file stayed removed.
        BookModel.inst.DeleteBookByIndex(1, true);

        App.Start(keepData: true);
        Assert.Equal(1, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.False(File.Exists(Path.Combine(App.Data, "book", "starter-2.pup")));
    }

    [Fact]
    public void TheStartButtonPlaysTheIntroIntoKidsModeAndTheFastButtonSpeedsIt()
    {
        App.Start();
        // The transition is taken before the fast button so its playing flag can be read after it.
        Transition opening = App.Get<GComponent>(Shelf).GetTransition("AniOpening");
        Assert.True(opening.playing);
        App.Do("tap NewBookShelfView/BtnAniFast", "wait 0.3");
        Assert.False(opening.playing);

        // After BtnStart the shelf waits in waitStartAniEnd, then settles in forKidsStatic; one
        // second into each wait lands in each state.
        App.Do("tap NewBookShelfView/BtnStart", "wait 1");
        Assert.Equal("waitStartAniEnd", App.Page(Shelf, "CtrlShelfDown"));
        App.Do("wait 1");
        Assert.Equal("forKidsStatic", App.Page(Shelf, "CtrlShelfDown"));
    }

    [Fact]
    public void MoreThanSixBooksShowThePageDotsAndHideTheTips()
    {
        App.Start();
        Assert.Equal("OneShelf", App.Page(Shelf, "CtrlShelfNum"));
        Assert.True(App.Shows("NewBookShelfView/GroupShelfTips"));
        // A purchase lifts the limit so five more books fit; its confirm is dismissed with BtnYes.
        Engine.UnitySendMessage("GameUpdate", "OnPurchaseSuccess", "");
        App.Do("wait 0.1", "tap ModelConfirmView/BtnYes");
        App.ParentMode();
        for (int i = 0; i < 5; i++)
            App.MakeBook();

        // Two starters plus five made books give seven, more than one shelf holds, so two page
        // dots show and the tips hide.
        Assert.Equal(7, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.Equal("MoreShelf", App.Page(Shelf, "CtrlShelfNum"));
        Assert.Equal(2, App.Get<GList>("NewBookShelfView/ListShelfPoint").numItems);
        Assert.False(App.Shows("NewBookShelfView/GroupShelfTips"));
    }

    [Fact]
    public void InKidsModeABookOpensInTheReaderOnItsCover()
    {
        App.Start();
        App.Do("tap NewBookShelfView/BtnStart", "wait 2", "tap NewBookShelfView/ListBookShelf/0/BtnBook");
        Assert.Equal("KidsReadingView", App.Top);
        Assert.Equal("Cover", App.Page("KidsReadingView", "CtrlSheet"));
        // The cover counts as page 0 of the book's 2 pages.
        Assert.Equal("0/2", App.Text("KidsReadingView/TxtPage"));
    }

    [Fact]
    public void HoldingTheCharacterForThreeSecondsEntersParentModeAndAnEarlyReleaseDoesNot()
    {
        App.Start();
        App.Do("tap NewBookShelfView/BtnStart", "wait 2");
        // The app times the press by the system clock.
        Stage.inst.TouchBegin(Player.Find("NewBookShelfView/BtnScott"));
        // A one-second press is too short: the mode stays put, the progress bar stands only part
        // full, between 55 and 67, and waiting afterwards does not complete it.
        App.RealTime(1);
        Stage.inst.TouchEnd(Player.Find("NewBookShelfView/BtnScott"));
        Assert.Equal("forKidsStatic", App.Page(Shelf, "CtrlShelfDown"));
        Assert.InRange(App.Get<GProgressBar>("NewBookShelfView/ProgressDadCheck").value, 55, 67);
        App.Do("wait 3");
        Assert.Equal("forKidsStatic", App.Page(Shelf, "CtrlShelfDown"));

        // A 3.2 s hold passes the three-second threshold.
        App.Do("hold NewBookShelfView/BtnScott 3.2");
        Assert.Equal("forDaddy", App.Page(Shelf, "CtrlShelfDown"));
        // Parent mode also switches each book item's CtrlDelBtn, which shows its delete button.
        Assert.Equal("ForDaddy", App.Page("NewBookShelfView/ListBookShelf/0", "CtrlDelBtn"));
    }

    [Fact]
    public void InParentModeAStarterBookIsNotEditableAndAMadeBookOpensTheBookEditor()
    {
        App.Start();
        App.ParentMode();
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBook");
        // Starter books refuse editing with a confirm and the shelf stays on top.
        Assert.Equal(Texts.inst.GetText("book not editable"), App.Confirm());
        Assert.Equal(Shelf, App.Top);

        App.MakeBook();
        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBook");
        Assert.Equal("CreateBookView", App.Top);
        Assert.Equal(2, App.Get<GList>("CreateBookView/ListBookPages").numItems);
    }

    [Fact]
    public void DeletingABookAsksFirstAndYesDeletesItsFileAndEntry()
    {
        App.Start();
        App.ParentMode();
        App.MakeBook();
        App.MakeBook();
        // Four books are the limit, so CtrlPay shows NeedToBuy; deleting one brings it back to
        // NoNeedToBuy.
        Assert.Equal("NeedToBuy", App.Page(Shelf, "CtrlPay"));
        // The file name is taken before deletion so its removal can be checked afterwards.
        string file = BookModel.inst.GetBookInfo(0).bookFile;

        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBookDel");
        Assert.Equal("ModelDialogView", App.Top);
        // Answering No keeps all four books.
        App.Do("tap ModelDialogView/BtnNo");
        Assert.Equal(4, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);

        App.Do("tap NewBookShelfView/ListBookShelf/0/BtnBookDel", "tap ModelDialogView/BtnYes");
        Assert.Equal(3, App.Get<GList>("NewBookShelfView/ListBookShelf").numItems);
        Assert.False(File.Exists(Path.Combine(App.Data, "book", file)));
        // The entry must be gone from books.json as well as the file from the book folder.
        Assert.DoesNotContain(file, File.ReadAllText(Path.Combine(App.Data, "books.json")));
        Assert.Equal("NoNeedToBuy", App.Page(Shelf, "CtrlPay"));
        Assert.Equal(Shelf, App.Top);
    }

    [Fact]
    public void ABookDroppedOnAnotherMovesThereAndOnItselfChangesNothing()
    {
        App.Start();
        App.ParentMode();
        // Dropping book 0 onto book 1 swaps them; the restart checks that the new order was saved.
        App.Do("drag NewBookShelfView/ListBookShelf/0/BtnBook NewBookShelfView/ListBookShelf/1/BtnBook");
        App.Start(keepData: true);
        Assert.Equal("starter-2.pup", BookModel.inst.GetBookInfo(0).bookFile);
        Assert.Equal("starter-1.pup", BookModel.inst.GetBookInfo(1).bookFile);

        App.ParentMode();
        App.Do("drag NewBookShelfView/ListBookShelf/1/BtnBook NewBookShelfView/ListBookShelf/1/BtnBook",
            "tap NewBookShelfView/ListBookShelf/1/BtnBook");
        Assert.Equal("starter-1.pup", BookModel.inst.GetBookInfo(1).bookFile);
        Assert.Equal(Shelf, App.Top);
        App.Do("tap NewBookShelfView/ListBookShelf/1/BtnBook");
        Assert.Equal("ModelConfirmView", App.Top);
    }

    [Fact]
    public void TheBackKeyQuits()
    {
        App.Start();
        App.Do("back");
        // The back key asks the engine to quit.
        Assert.True(Engine.quitRequested);
    }
}
