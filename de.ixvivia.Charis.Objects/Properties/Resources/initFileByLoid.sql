create table [File] (
    [Loid] uniqueidentifier default ((newid())) not null primary key,
    [CreatedOn] datetime default ((getdate())) not null,
    [UpdatedOn] datetime default ((getdate())) not null,
    [SortKey] int null,
    [Name] nvarchar(4000) null,
    [Extension] nvarchar(4000) null,
    [Size] nvarchar(4000) null,
    [Fullname] nvarchar(4000) null,
    [Content] varbinary(max) null
)
