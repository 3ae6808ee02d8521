using System.Drawing;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 列表框的一项：显示文字和左侧图标
    /// </summary>
    public class ListBoxItemPlus
    {
        /// <summary>
        /// 显示的文字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 左侧图标（20×20 绘制）
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// 是否为焦点项，ListBoxPlus 在点击时设置
        /// </summary>
        public bool IsFocus { get; set; }
    }

    /// <summary>
    /// ListBoxPlus.Items：按 ListBoxItemPlus 读写基类的项集合
    /// </summary>
    public class ListBoxItemCollectionPlus
    {
        readonly ListBoxPlus owner;

        public ListBoxItemCollectionPlus(ListBoxPlus owner)
        {
            this.owner = owner;
        }

        ListBox.ObjectCollection Source => owner.OldItemSource;

        public int Count => Source.Count;

        public ListBoxItemPlus this[int index] => (ListBoxItemPlus)Source[index];

        public int Add(ListBoxItemPlus item)
        {
            return Source.Add(item);
        }

        public void Remove(ListBoxItemPlus item)
        {
            Source.Remove(item);
        }

        public int IndexOf(ListBoxItemPlus item)
        {
            return Source.IndexOf(item);
        }

        public void Clear()
        {
            Source.Clear();
        }
    }

    /// <summary>
    /// ListBoxPlus.SelectedItems：按 ListBoxItemPlus 读写基类的已选项集合
    /// </summary>
    public class ListBoxItemSelectedCollectionPlus
    {
        readonly ListBoxPlus owner;

        public ListBoxItemSelectedCollectionPlus(ListBoxPlus owner)
        {
            this.owner = owner;
        }

        ListBox.SelectedObjectCollection Source => owner.OldSelectedItemSource;

        public int Count => Source.Count;

        public ListBoxItemPlus this[int index] => (ListBoxItemPlus)Source[index];

        public void Remove(ListBoxItemPlus item)
        {
            Source.Remove(item);
        }

        public void Clear()
        {
            Source.Clear();
        }
    }
}
