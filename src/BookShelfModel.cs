/*
 * BookItemInfo tags each shelf item with its book index and editability; BookShelfModel is empty.
 */
using System;
using UnityEngine;

class BookItemInfo
{
    public bool Editable;
    public int Index;
    public BookItemInfo( bool editable, int index )
    {
        Editable = editable;
        Index = index;
    }
}

class BookShelfModel : BaseModel
{
    public BookShelfModel()
    {
    }
} // BookShelfModel
