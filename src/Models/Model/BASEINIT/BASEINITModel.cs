/*
 * Wraps a BASEINITDto for its view. The DTO constructor chains through the parameterless one, so
 * BaseModel's setup runs before BASEINITD is set.
 */
using System.Web.UI;
using System.ComponentModel.DataAnnotations;

using BRIDEREX.Models.Dto.BASEINIT;

namespace BRIDEREX.Models.Model.BASEINIT
{
    public class BASEINITModel : BaseModel
    {
        private BASEINITDto _BASEINITDto;

        public BASEINITDto BASEINITD
        {
            get { return _BASEINITDto; }
            set { _BASEINITDto = value; }
        }

        public BASEINITModel()
            : base()
        {
        }

        public BASEINITModel(BASEINITDto dto) : this()
        {
            BASEINITD = dto;
        }
    }
}
