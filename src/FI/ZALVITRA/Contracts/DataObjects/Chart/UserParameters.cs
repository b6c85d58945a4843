using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using Newtonsoft.Json;
using System;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 用户配置参数
    /// </summary>
    [JsonObject]
    public class UserParameters
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string SessionID;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email;
        /// <summary>
        /// 是否有权限访问公开看板
        /// </summary>
        public bool CanAccessPublic;
        /// <summary>
        /// 是否有权限保存看板在其他工作区
        /// </summary>
        public bool CanAccessSave;
        /// <summary>
        /// 登陆人的IID
        /// </summary>
        public string LoginUserIID;
        /// <summary>
        /// 用户类型
        /// </summary>
        public ZALVITRAUserTypes UserType;
        /// <summary>
        /// 是否禁用自由报表
        /// </summary>
        public Boolean EnableFRPTChart;
        /// <summary>
        /// 散点图
        /// </summary>
        public Boolean ScatteChartEnable;
        /// <summary>
        /// 柱状折线
        /// </summary>
        public Boolean ColumnAndLineChartEnable;
        /// <summary>
        /// 自由报表
        /// </summary>
        public Boolean FreeReportChartEnable;
        /// <summary>
        /// 是否禁用保存看板在该用户下的工作区
        /// </summary>
        public Boolean CanSaveOtherUserObject; 
        /// <summary>
        /// 默认显示刷新时间
        /// </summary>
        public Boolean DefaultShowRefreshTime;
        /// <summary>
        /// 是否开启自动轮播
        /// </summary>
        public Boolean AutoRotateBoards;

        /// <summary>
        /// These property flags carry no comment of their own; their meaning comes from how callers
        /// set them.
        /// </summary>
        public Boolean CanExportFile { get; set; }
        public Boolean CanNewEditCharts { get; set; }
        public Boolean CanNewWorkspace { get; set; }
        public Boolean CanNewBoard { get; set; }
        public Boolean PrintingCharts { get; set; }
        public Boolean ExportChartToXPS { get; set; }
        /// <summary>
        /// 启用部门类型
        /// </summary>
        public Boolean EnableDepartmentType { get; set; }
        /// <summary>
        /// 启用所选要素维度
        /// </summary>
        public Boolean DefaultPinPivot { get; set; }
        /// <summary>
        /// 固定筛选器
        /// </summary>
        public Boolean DefaultPinBorder { get; set; }
        /// <summary>
        /// 看板Editer模式下弹出“周期图表时间点设置列表”
        /// </summary>
        public Boolean AllowPeriodSet { get; set; }
        /// <summary>
        /// Held as a string, so any parsing into a number happens where it is used.
        /// </summary>
        public String AutoRotateBoardsInterval;


        /// <summary>
        /// 帮助信息
        /// </summary>
        public string HelpSiteAddress { get; set; }

        /// <summary>
        /// Client定时刷新时间
        /// </summary>
        public  int ClientTimer { get; set; }
        /// <summary>
        /// 是否订阅
        /// </summary>
        public bool EmailSubscribe { get; set; }
        /// <summary>
        /// 默认顶部位置
        /// </summary>
        public Boolean DefaultDisplayLevels;
        /// <summary>
        /// 默认界面风格
        /// </summary>
        public string DefaultSkin;
        /// <summary>
        /// 默认语言
        /// </summary>
        public string DefaultLanguage;
        /// <summary>
        /// 连接Connector的URL
        /// </summary>
        public string ConnectorServer;
        /// <summary>
        /// 连接Connector的Token
        /// </summary>
        public string ConnectorToken;        /// <summary>
        /// 修改密码的URL
        /// </summary>
        public string ModifyRssURL;        /// <summary>
        /// 是否启用SQL筛选功能
        /// </summary>
        public bool CanSQlGenerator;
    }
}
