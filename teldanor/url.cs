/*
 * Builds page addresses from ids: news id 42 gives n42.aspx and class ids give c<id>.aspx, with
 * GetUrl as an overridable formatting step.
 */
namespace teldanor
{
    public class url
    {
        public url()
        {
        }
        public virtual string NewsUrl(int  NewsID)
        {
            return GetUrl("n" + NewsID + ".aspx");
        }
        public virtual string ClassUrl(int ClassID)
        {
            return GetUrl("c" + ClassID + ".aspx");
        }
        protected virtual string GetUrl(string pattern, params object[] items)
        {

            return string.Format(pattern, items);
        }
    }
}
