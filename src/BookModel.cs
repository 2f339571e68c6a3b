/*
 * Keeps the shared list of books that the shelf shows and mirrors it to the JSON file at
 * Config.BooksJsonPath. Load replaces the in-memory list from that file, and each add or delete
 * then rewrites the whole file through Save, while RemoveBookInfo and InsertBookInfo change only
 * memory until Save is called. New and downloaded books go in at index 0, so the list runs newest
 * first. OpenBook and CreateBook pair a list entry with a PupFile under Config.BookWritablePath,
 * and DeleteBook closes that file before removing it.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using FairyGUI;

public class BookModel
{
    private BookInfos mInfos = new BookInfos();

    public BookModel() { }


    /// <summary>
    /// 单例属性
    /// </summary>
    public static BookModel inst
    {
        get { return _Instance; }
        private set { }
    }
    public static BookModel _Instance = new BookModel();


    /// <summary>
    /// 从本地读取书
    /// </summary>
    public void Load()
    {
        if (!File.Exists(Config.BooksJsonPath))
            return;
        StreamReader reader = new StreamReader(Config.BooksJsonPath);
        if (reader == null)
            return;

        string info = reader.ReadToEnd();
        reader.Close();
        // An empty file keeps the current list instead of parsing it into nothing.
        if (info.Length > 0)
            mInfos = JsonUtility.FromJson<BookInfos>(info);
    }


    /// <summary>
    /// 保存书到本地
    /// </summary>
    public void Save()
    {
        string bookInfoJsonString = JsonUtility.ToJson(mInfos);
        string filename = Config.BooksJsonPath;
        // Overwrites the file with the full list each time.
        File.WriteAllText(filename, bookInfoJsonString, Encoding.UTF8);
    }


    /// <summary>
    /// 是否存在
    /// </summary>
    public bool IsBookExist(string bookFileName)
    {
        for (int i = 0; i < mInfos.books.Count; i++)
        {
            var curBook = mInfos.books[i];
            // Matches on the stored file name only, using ordinal string equality.
            if (curBook.bookFile == bookFileName)
                return true;
        }
        return false;
    }


    /// <summary>
    /// Book的索引
    /// </summary>
    public int IndexOfBook(string bookFileName)
    {
        for (int i = 0; i < mInfos.books.Count; i++)
        {
            var curBook = mInfos.books[i];
            if (curBook.bookFile == bookFileName)
                return i;
        }
        return -1;
    }


    /// <summary>
    /// 添加新Book
    /// </summary>
    public bool AddNewBook(string bookFileName)
    {
        BookInfo addInfo = new BookInfo();
        addInfo.bookFile = bookFileName;
        // Goes to the front of the list, the same order CreateBook uses, and the list is saved at
        // once.
        mInfos.books.Insert(0, addInfo);
        Save();
        return true;
    }


    /// <summary>
    /// 获取Book列表数量
    /// </summary>
    public int GetBookCount()
    {
        return mInfos.books.Count;
    }


    /// <summary>
    /// 获取Book信息
    /// </summary>
    public BookInfo GetBookInfo(int index)
    {
        return mInfos.books[index];
    }


    /// <summary>
    /// 从Book列表中移除Book
    /// </summary>
    public void RemoveBookInfo(int index)
    {
        // Changes memory only; call Save to keep the change.
        mInfos.books.RemoveAt(index);
    }


    /// <summary>
    /// 插入到Book信息列表中
    /// </summary>
    public void InsertBookInfo(int index, BookInfo info)
    {
        mInfos.books.Insert(index, info);
    }



    /// <summary>
    /// 打开Book
    /// </summary>
    public Book OpenBook(int index)
    {
        BookInfo info = GetBookInfo(index);
        BookFile.PupFile pupFile = new BookFile.PupFile();
        String filePath = Config.BookWritablePath + info.bookFile;
        // false opens an existing file instead of creating one.
        pupFile.Open(filePath, false);
        return new Book(info, pupFile);
    }


    /// <summary>
    /// 新建书籍
    /// </summary>
    public Book CreateBook()
    {
        string bookFileName = generateBookFileName();

        BookInfo info = new BookInfo();
        info.bookFile = bookFileName;
        mInfos.books.Insert(0, info); /* 向书籍列表中插入到首位*/
        Save();

        BookFile.PupFile pupFile = new BookFile.PupFile();
        String filePath = Config.BookWritablePath + bookFileName;
        // true creates the file, whose name generateBookFileName has already checked is not taken.
        pupFile.Open(filePath, true);

        return new Book(info, pupFile);
    }


    /// <summary>
    /// 文件名字
    /// </summary>
    private string generateBookFileName()
    {
        string bookFileName;
        string bookFileFullPath;
        do
        {
            // Format N gives 32 hex digits with no hyphens, so names take the form book-(32 hex
            // digits).pup; the loop draws again only if that file already exists.
            string uuid = Guid.NewGuid().ToString("N");
            bookFileName = "book-" + uuid + ".pup";
            bookFileFullPath = Config.BookWritablePath + bookFileName;
        }
        while (File.Exists(bookFileFullPath));
        return bookFileName;

    }

    /// <summary>
    /// 按index获得封面
    /// </summary>
    public string GetBookCover(int index)
    {
        return mInfos.books[index].bookThumb;
    }


    /// <summary>
    /// 删除书本
    /// </summary>
    public void DeleteBookByIndex(int index, bool isDelSource = true)
    {
        var bookInfo = mInfos.books[index];
        if (isDelSource)
        {
            string filePath = Config.BookWritablePath + bookInfo.bookFile;
            // With isDelSource false the file stays on disk, but the entry is still removed and
            // the list saved.
            File.Delete(filePath);
        }
        mInfos.books.RemoveAt(index);
        Save();
    }


    /// <summary>
    /// 删除book
    /// </summary>
    public void DeleteBook(Book book, bool isDelSource = true)
    {
        int index = IndexOfBook(book);
        if (index == -1)
            return;

        var file = book.GetFile();
        // Closed before DeleteBookByIndex so the file is no longer held open when it is deleted.
        file.Close();

        DeleteBookByIndex(index, isDelSource);
    }


    /// <summary>
    /// 按文件名搜索
    /// </summary>
    public int IndexOfBook(Book book)
    {
        for (int i = 0; i < mInfos.books.Count; i++)
        {
            // An empty Book has no info to compare, so every row is skipped and -1 is returned.
            if (book.IsEmpty())
                continue;
            var info = mInfos.books[i];
            if (info.bookFile == book.GetInfo().bookFile)
                return i;
        }
        return -1;
    }

}
