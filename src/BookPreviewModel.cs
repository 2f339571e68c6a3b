/*
 * Holds the Goods shown by the book preview panel.
 */
using UnityEngine;
using FairyGUI;
using Package1;

class BookPreviewModel : BaseModel
{
    public Goods mGoods;

    public BookPreviewModel() { }
    
    public void Clear()
    {
        
    }
    
} // BookPreviewModel
