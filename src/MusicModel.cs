/*
 * Serves a fixed catalogue of nine music entries, IDs M001 to M009, built once when the shared
 * instance is created. Entries are found by ID through IndexOfMusic and GetMusic, and their name
 * and author are stored as text keys that are translated through Texts each time they are read.
 */
using System;
using System.Collections.Generic;

public class MusicModel
{
    public static MusicModel inst
    {
        get { return _Instance; }
        private set { }
    }
    public static MusicModel _Instance = new MusicModel();



    public class MusicInfo
    {
        public MusicInfo(string ID, string name, string author)
        {
            this.ID = ID;
            this.name = name;
            this.author = author;
        }
        public string ID;
        string name;
        string author;

        public string Name
        {
            get {
                // Looks the key up on every read, so the result follows the language currently set
                // in Texts.
                return Texts.inst.GetText(name);
            }
            private set { }
        }

        public string Author
        {
            get {
                return Texts.inst.GetText(author);
            }
            private set { }
        }
    }


    List<MusicInfo> mMusics = new List<MusicInfo>();



    private MusicModel()
    {
        initMusic();
    }

    private void initMusic()
    {
        mMusics.Add(new MusicInfo("M001", "music name1", "music author1"));
        mMusics.Add(new MusicInfo("M002", "music name2", "music author2"));
        mMusics.Add(new MusicInfo("M003", "music name3", "music author3"));
        mMusics.Add(new MusicInfo("M004", "music name4", "music author4"));
        mMusics.Add(new MusicInfo("M005", "music name5", "music author5"));
        mMusics.Add(new MusicInfo("M006", "music name6", "music author6"));
        mMusics.Add(new MusicInfo("M007", "music name7", "music author7"));
        mMusics.Add(new MusicInfo("M008", "music name8", "music author8"));
        mMusics.Add(new MusicInfo("M009", "music name9", "music author9"));
    }



    /// <summary>
    /// 获取音乐数量
    /// </summary>
    public int GetMusicCount()
    {
        return GetMusicList().Count;
    }

    /// <summary>
    /// 获取音乐列表
    /// </summary>
    public List<MusicInfo> GetMusicList()
    {
        return mMusics;
    }


    /// <summary>
    /// 查找音乐
    /// </summary>
    public MusicInfo FindMusic(string ID)
    {
        // An unknown ID gives -1, which GetMusic turns into null.
        int index = IndexOfMusic(ID);
        return GetMusic(index);
    }


    /// <summary>
    /// 按index获得音乐
    /// </summary>
    public MusicInfo GetMusic(int index)
    {
        // Only -1 is handled; any other index outside 0 to 8 makes the List indexer throw
        // ArgumentOutOfRangeException.
        if (index == -1)
            return null;
        var musics = GetMusicList();
        return musics[index];
    }


    /// <summary>
    /// Index Of Music
    /// </summary>
    public int IndexOfMusic(string ID)
    {
        var musics = GetMusicList();
        for (int i = 0; i < musics.Count; ++i)
        {
            var item = musics[i];
            if (item.ID == ID)
                return i;
        }
        return -1;
    }





}
