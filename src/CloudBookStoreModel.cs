/*
 * Holds the parsed goods reply and derives from it the tag name at a row index and the goods whose
 * tag list contains that tag.
 */
using System.Collections.Generic;
using UnityEngine;

class CloudBookStoreModel : BaseModel
{
	/**
	 * 云童话主界面
	 */ 
	public ListGoodsData mData;

	public CloudBookStoreModel()
	{
	}//

	public string GetTagName(int index)
	{
		//先遍历tag
		Tag tag = mData.Tags[index];
		return tag.Name;
	}//

	public List<Goods> GetBooksByTag(string tag)
	{
		List<Goods> tmpGoods = new List<Goods>();
		for(int i = 0 ;i < mData.Goods.Count; ++i)
		{
			//判断当前的书籍是否是指定的标签
			Goods goods = mData.Goods[i];

			//包含在指定的tag里
			if(goods.Tag.Contains(tag))
			{
				tmpGoods.Add(goods);
			}
		}//for

		return tmpGoods;
	}//GetBooksByTag

	public void Clear()
	{
	}//
}//CloudBookStoreModel
