/*
 * Carries the card-use screen's data to its view: the inherited button rights plus the two
 * dropdown lists that GEM_CardUse fills.
 */
using System.Web;

using System.Web.Mvc;

namespace BRIDEREX.Models.Dto.GEMCARD
{
    public class GEMCARDDto : CommonDto
    {
        private SelectList _CorpCardList;

        public SelectList CorpCardList
        {
            get { return _CorpCardList; }
            set { _CorpCardList = value; }
        }

        private SelectList _YesNoList;

        public SelectList YesNoList
        {
            get { return _YesNoList; }
            set { _YesNoList = value; }
        }
    }
}
