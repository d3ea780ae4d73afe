-- Schema of an image database (imagedb1.nwdb ... imagedb10.nwdb), run by
-- MiraTro.Components.Database.DatabaseCreator when the file is missing.

CREATE TABLE IMAGES (
    IMAGEID UNIQUEIDENTIFIER COLLATE NOCASE,
    IMAGEPOSITION INT,
    IMAGEBYTES IMAGE,
    IMAGETYPE TINYINT,
    OCRTEXT NTEXT COLLATE NOCASE,
    DATECREATED DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')),
    DATEMODIFIED DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')),
    PRIMARY KEY (IMAGEID)
);
