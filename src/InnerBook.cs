/*
 * On first run, copies the bundled books from Resources into Config.BookWritablePath and then
 * writes the bundled list as the book list file. That list file doubles as the done marker: it is
 * written last, so when it exists nothing is copied again, and an interrupted copy is redone next
 * time.
 */
using System.IO;
using UnityEngine;

internal class InnerBook
{
    private InnerBook() { }

    public static InnerBook inst
    {
        get { return _Instance; }
        private set { }
    }
    public static InnerBook _Instance = new InnerBook();


    public void ExtractInnerBook()
    {
        if (File.Exists(Config.BooksJsonPath))
            return;

        /* 先解压文件 */
        TextAsset booksResource = (TextAsset)Resources.Load("InnerBook/books");
        BookInfos infos = JsonUtility.FromJson<BookInfos>(booksResource.text);

        for (int i = 0; i < infos.books.Count; i++)
        {
            var curInfo = infos.books[i];
            TextAsset bookResource = (TextAsset)Resources.Load("InnerBook/book/" + curInfo.bookFile);

            var bookFilePath = Path.Combine(Config.BookWritablePath, curInfo.bookFile);
            File.WriteAllBytes(bookFilePath, bookResource.bytes);
        }
        File.WriteAllBytes(Config.BooksJsonPath, booksResource.bytes);
    }



}
