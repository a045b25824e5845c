CREATE TABLE [dbo].[GOODS] ([ID] int NULL, [Item] varchar(50) NULL, [Cost] float NULL);
