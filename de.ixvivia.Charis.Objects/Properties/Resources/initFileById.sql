create table [File] (
    [Id] int identity (1,1) not null primary key,
    [Loid] uniqueidentifier default ((newid())) not null,
    [CreatedOn] datetime default ((getdate())) not null,
    [UpdatedOn] datetime default ((getdate())) not null,
    [SortKey] int null,
    [Name] nvarchar(4000) null,
    [Extension] nvarchar(4000) null,
    [Size] nvarchar(4000) null,
    [Fullname] nvarchar(4000) null,
    [Content] varbinary(max) null
)
