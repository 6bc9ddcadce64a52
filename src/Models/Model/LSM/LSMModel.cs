/*
 * One model type serves all three LSM screens. It wraps an LSMDto in LSMD after BaseModel's
 * construction.
 */
using System.ComponentModel.DataAnnotations;

using BRIDEREX.Models.Dto.LSM;

namespace BRIDEREX.Models.Model.LSM
{
    public class LSMModel : BaseModel
    {
        private LSMDto _LSMDto;

        public LSMDto LSMD
        {
            get { return _LSMDto; }
            set { _LSMDto = value; }
        }

        public LSMModel()
            : base()
        {
        }

        public LSMModel(LSMDto dto) : this()
        {
            LSMD = dto;
        }
    }
}
