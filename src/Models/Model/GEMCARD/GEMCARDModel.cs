/*
 * Wraps a GEMCARDDto for the card-use view. The DTO constructor runs the parameterless one, and so
 * BaseModel's constructor, before the DTO is stored in GEMCARDD.
 */
using System.Web.UI;
using System.ComponentModel.DataAnnotations;

using BRIDEREX.Models.Dto.GEMCARD;

namespace BRIDEREX.Models.Model.GEMCARD
{
    public class GEMCARDModel : BaseModel
    {
        private GEMCARDDto _GEMCARDDto;

        public GEMCARDDto GEMCARDD
        {
            get { return _GEMCARDDto; }
            set { _GEMCARDDto = value; }
        }

        public GEMCARDModel()
            : base()
        {
        }

        public GEMCARDModel(GEMCARDDto dto) : this()
        {
            GEMCARDD = dto;
        }
    }
}
