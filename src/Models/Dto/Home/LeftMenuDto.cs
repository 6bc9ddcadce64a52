using System.Web.Mvc;

namespace BRIDEREX.Models.Dto.Home
{
    /// <summary>
    /// Holds one side-menu entry for a user, mixing the gm_ columns with the menu-admin fields
    /// below and the screen's parent-menu select list.
    /// </summary>
    public class LeftMenuDto
    {
        /// <summary>
        /// Menu code of this entry; gm_formid and gm_directory give the screen to open.
        /// </summary>
        public string gm_code { get; set; }

        public string gm_formid { get; set; }

        public string gm_directory { get; set; }

        public string gm_name { get; set; }

        /// <summary>
        /// Parent menu code and name, paired with gm_code and gm_name of the entry above it.
        /// </summary>
        public string gm_pacode { get; set; }

        public string gm_paname { get; set; }

        public int gm_hacnt { get; set; }

        public int gm_chk_use { get; set; }

        public int gm_dr { get; set; }

        public string gm_rename { get; set; }

        /// <summary>
        /// Menu depth, kept as an int so the menu can be indented by level.
        /// </summary>
        public int gm_level { get; set; }

        /// <summary>
        /// Button rights for the screen's new, search, save, delete, add-line and delete-line
        /// actions, kept as strings per button.
        /// </summary>
        public string gm_new { get; set; }

        public string gm_sel { get; set; }

        public string gm_sav { get; set; }

        public string gm_del { get; set; }

        public string gm_lineadd { get; set; }

        public string gm_linedel { get; set; }

        /// <summary>
        /// 상위 메뉴ID
        /// </summary>
        public string UpMenuId { get; set; }

        /// <summary>
        /// 메뉴 명
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 메뉴 URL
        /// </summary>
        public string MenuUrl { get; set; }

        /// <summary>
        /// 상위 메뉴 명
        /// </summary>
        public string UpMenuName { get; set; }

        /// <summary>
        /// 상위 메뉴 ID
        /// </summary>
        public string SUpMenuId { get; set; }

        /// <summary>
        /// 권한코드
        /// </summary>
        public string SAuthCode { get; set; }

        /// <summary>
        /// 메뉴 명
        /// </summary>
        public string SMenuName { get; set; }

        /// <summary>
        /// 상위 메뉴ID 리스트
        /// </summary>
        public SelectList SlUpMenuId { get; set; }

    }
}
