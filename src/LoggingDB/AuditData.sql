CREATE TABLE AuditData (
    TableName nvarchar(200) NOT NULL,
    Action nvarchar(20) NOT NULL,
    KeyValues nvarchar(200) NOT NULL,
    OldValues nvarchar(4000) NULL,
    NewValues nvarchar(4000) NULL,
    ActionDate datetime NOT NULL,
    IPAddress nvarchar(50) NULL,
    UserCode int NOT NULL,
    UserNameWin nvarchar(100) NULL,
    UserDescription nvarchar(200) NULL,
    UserDescriptionAr nvarchar(200) NULL,
    MenuCode int NOT NULL,
    MenuDescription nvarchar(200) NULL,
    MenuDescriptionAr nvarchar(200) NULL
);
