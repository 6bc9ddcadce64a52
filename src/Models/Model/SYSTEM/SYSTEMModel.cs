/*
 * Wraps a SYSTEMDto in SYSTEMD for the SYS_User view. The DTO constructor chains through the
 * parameterless one, so BaseModel is set up first.
 */
using System.ComponentModel.DataAnnotations;

using BRIDEREX.Models.Dto.SysLogin;
using BRIDEREX.Models.Dto.SYSTEM;

namespace BRIDEREX.Models.Model.SYSTEM
{
    public class SYSTEMModel : BaseModel
    {
        private SYSTEMDto _SYSTEMDto;

        public SYSTEMDto SYSTEMD
        {
            get { return _SYSTEMDto; }
            set { _SYSTEMDto = value; }
        }

        public SYSTEMModel()
            : base()
        {
        }

        public SYSTEMModel(SYSTEMDto dto) : this()
        {
            SYSTEMD = dto;
        }
    }
}
