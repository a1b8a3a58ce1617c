CREATE TABLE tsbRptInputDataDtl (
    tsbYear INT NOT NULL, tsbApplyNo INT NOT NULL, tsbApplySeq INT NOT NULL, tsbDecideNo INT NOT NULL,
    tsbDecideSeq INT NOT NULL, tsbShareOrgName NVARCHAR(100) NOT NULL, tsbOtherNum INT NULL,
    PRIMARY KEY (tsbYear, tsbDecideNo, tsbApplyNo, tsbApplySeq, tsbDecideSeq, tsbShareOrgName));
CREATE TABLE actWay (acwYear INT NOT NULL PRIMARY KEY, acwNo INT NOT NULL);
