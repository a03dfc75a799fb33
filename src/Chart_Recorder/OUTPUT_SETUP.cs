/*
 * Holds a chart output layout: the given title, a default 100 by 50 size, a zero count and an
 * empty description list.
 */
namespace Chart_Recorder
{
    using System.Collections;

    public struct OUTPUT_SETUP
    {
        public string title;
        public int width;
        public int height;
        public int count;
        public ArrayList description;
        public OUTPUT_SETUP(string text)
        {
            title = text;
            count = 0;
            width = 100;
            height = 50;
            description = new ArrayList();
        }
    }
}
