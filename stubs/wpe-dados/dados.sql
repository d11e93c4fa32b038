-- Sample data standing in for a real WPE database: one company, three employees and their time and payroll records.
-- Dates are computed from the day the file is loaded, so the data stays current: period 1 runs
-- from 44 to 15 days ago, period 2 (the current one) from 14 days ago to 15 days ahead, and the
-- time card days are the four days before today. Dates are yyyyMMdd numbers, times hours.minutes.

SET @hoje = CURDATE();
SET @per1_ini = @hoje - INTERVAL 44 DAY;
SET @per1_fim = @hoje - INTERVAL 15 DAY;
SET @per2_ini = @hoje - INTERVAL 14 DAY;
SET @per2_fim = @hoje + INTERVAL 15 DAY;
SET @dia4 = @hoje - INTERVAL 4 DAY;
SET @dia3 = @hoje - INTERVAL 3 DAY;
SET @dia2 = @hoje - INTERVAL 2 DAY;
SET @dia1 = @hoje - INTERVAL 1 DAY;

-- Company 1, establishment 1
INSERT INTO EMP001 (CGE_COD_EMPR, CGE_TIPO_INSCR, CGE_NUM_INSCR, CGE_END, CGE_NUM_END, CGE_BAI, CGE_CEP, CGE_CCEP, CGE_CID, CGE_EST)
VALUES (1, 1, 11222333000181, 'RUA DAS FLORES', 123, 'CENTRO', 1001, 0, 'SAO PAULO', 'SP');

INSERT INTO EMP002 (CPE_COD_EMPR, CPE_RAZ_SOC) VALUES (1, 'EMPRESA EXEMPLO LTDA');

INSERT INTO APO101 (CFG_COD_EMPR, CFG_DT_INI, CFG_DT_FIM, CFG_DT_INI_QUIO, CFG_DT_FIM_QUIO, CFG_DT_INI_SUP, CFG_DT_FIM_SUP)
VALUES (1, DATE_FORMAT(@per1_ini, '%Y%m%d'), DATE_FORMAT(@per2_fim, '%Y%m%d'),
        DATE_FORMAT(@per1_ini, '%Y%m%d'), DATE_FORMAT(@per2_fim, '%Y%m%d'),
        DATE_FORMAT(@per1_ini, '%Y%m%d'), DATE_FORMAT(@per2_fim, '%Y%m%d'));

INSERT INTO FOL102 (EST_COD_EMP, EST_COD_EST, EST_COD_CGE) VALUES (1, 1, 1);

INSERT INTO APO108 (VAR_COD_EMP, VAR_NOME_VAR, VAR_VAL_VAR) VALUES (1, 'QUIOSQUE_EXTRATOBANCOHORAS', 'S');

-- Department 10, section 20, sector 30
INSERT INTO FOL105 (LOC_COD_EMP, LOC_TPO_LOC, LOC_COD_LOC, LOC_DES_LOC) VALUES
    (1, 'D', 10, 'ADMINISTRATIVO'),
    (1, 'E', 20, 'RECURSOS HUMANOS'),
    (1, 'S', 30, 'DEPARTAMENTO PESSOAL');

INSERT INTO FOL007 (CBO_COD_CBO, CBO_SEQ_CBO, CBO_COD_CBO_2000, CBO_SEQ_CBO_2000, CBO_DES_CBO) VALUES
    (411010, 1, 411010, 1, 'ASSISTENTE ADMINISTRATIVO'),
    (784205, 1, 784205, 1, 'ALIMENTADOR DE LINHA DE PRODUCAO');

-- Employee 1 signs in with CPF 12345678909 and password "senha123" (encrypted as
-- Funcionario.AlterarSenha does); employee 2 has no password yet (first access); employee 3
-- signs in with CPF 11144477735 and the same password.
INSERT INTO FOL201 (FUN_COD_EMP, FUN_COD_EST, FUN_COD_FUN, FUN_NOME_FUN, FUN_USU_WEB, FUN_SEN_WEB, FUN_NUM_CPF, FUN_NUM_PIS,
                    FUN_DT_ADM, FUN_DT_DEM, FUN_EMAIL_1, FUN_EMAIL_2, FUN_COD_DEP, FUN_COD_SEC, FUN_COD_SET, FUN_COD_CBO, FUN_SEQ_CBO) VALUES
    (1, 1, 1, 'MARIA DA SILVA', NULL, 'CW8K47deRZlpq/H2Xljilg==', 12345678909, 12345678919,
     20150302, 0, 'maria@example.com', NULL, 10, 20, 30, 411010, 1),
    (1, 1, 2, 'JOAO DOS SANTOS', NULL, NULL, 98765432100, 98765432109,
     20200803, 0, 'joao@example.com', NULL, 10, 20, 30, 784205, 1),
    (1, 1, 3, 'PEDRO ALVES', NULL, 'CW8K47deRZlpq/H2Xljilg==', 11144477735, 11144477739,
     20210104, 0, 'pedro@example.com', NULL, 10, 20, 30, 784205, 1);

-- Only employee 1 may punch through the web collector
INSERT INTO APO201 (DFU_COD_EMP, DFU_COD_EST, DFU_COD_FUN, DFU_UTI_CVT_WEB, DFU_UTI_APP) VALUES
    (1, 1, 1, 'S', 'S'),
    (1, 1, 2, 'N', 'N'),
    (1, 1, 3, 'N', 'N');

INSERT INTO APO191 (EFE_COD_EMP, EFE_PER_EFE, EFE_DT_INI, EFE_DT_FIM, EFE_SIT_EFE) VALUES
    (1, 1, DATE_FORMAT(@per1_ini, '%Y%m%d'), DATE_FORMAT(@per1_fim, '%Y%m%d'), 2),
    (1, 2, DATE_FORMAT(@per2_ini, '%Y%m%d'), DATE_FORMAT(@per2_fim, '%Y%m%d'), 1);

-- Schedule 1 is the weekday schedule; 951 and 952 are the Saturday and Sunday schedules
INSERT INTO FOL103 (HOR_COD_EMP, HOR_COD_HOR, HOR_DES_HOR, HOR_HOR_1, HOR_HOR_2, HOR_HOR_3, HOR_HOR_4, HOR_HOR_5, HOR_HOR_6, HOR_HOR_7, HOR_HOR_8) VALUES
    (1, 1, 'NORMAL 08:00 AS 17:00', 8.00, 12.00, 13.00, 17.00, NULL, NULL, NULL, NULL),
    (1, 951, 'SABADO COMPENSADO', 8.00, 12.00, NULL, NULL, NULL, NULL, NULL, NULL),
    (1, 952, 'DOMINGO DESCANSO', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);

-- Situations: flags are 'S'/'N' (raises occurrence, totals on the time card)
INSERT INTO APO002 (SIT_COD_SIT, SIT_DES_SIT, SIT_EMI_OCOR, SIT_TOT_PTO, SIT_TPO_SIT) VALUES
    (1, 'HORAS NORMAIS', 'N', 'S', 'T'),
    (2, 'HORAS EXTRAS 50%', 'N', 'S', 'X'),
    (3, 'ATRASO', 'S', 'S', 'F'),
    (4, 'FERIADO', 'N', 'S', 'O'),
    (9, 'INTERVALO', 'N', 'N', 'O');

-- Employee 1's time card: a holiday, a checked day, a late arrival (with a pending
-- justification) and a day with overtime
INSERT INTO APO218 (STA_COD_EMP, STA_COD_EST, STA_COD_FUN, STA_DT_MTO, STA_STATUS_DIA, STA_COD_HOR, STA_DES_FER) VALUES
    (1, 1, 1, DATE_FORMAT(@dia4, '%Y%m%d'), 'S', 1, 'FERIADO MUNICIPAL'),
    (1, 1, 1, DATE_FORMAT(@dia3, '%Y%m%d'), 'S', 1, NULL),
    (1, 1, 1, DATE_FORMAT(@dia2, '%Y%m%d'), 'N', 1, NULL),
    (1, 1, 1, DATE_FORMAT(@dia1, '%Y%m%d'), 'N', 1, NULL);

INSERT INTO APO205 (MTO_COD_EMP, MTO_COD_EST, MTO_COD_FUN, MTO_DT_MTO, MTO_COD_SIT, MTO_HOR_SIT) VALUES
    (1, 1, 1, DATE_FORMAT(@dia4, '%Y%m%d'), 4, 8.00),
    (1, 1, 1, DATE_FORMAT(@dia3, '%Y%m%d'), 1, 8.00),
    (1, 1, 1, DATE_FORMAT(@dia3, '%Y%m%d'), 9, 1.00),
    (1, 1, 1, DATE_FORMAT(@dia2, '%Y%m%d'), 1, 7.30),
    (1, 1, 1, DATE_FORMAT(@dia2, '%Y%m%d'), 3, 0.30),
    (1, 1, 1, DATE_FORMAT(@dia1, '%Y%m%d'), 1, 8.00),
    (1, 1, 1, DATE_FORMAT(@dia1, '%Y%m%d'), 2, 1.30);

-- Punches; BAT_DT_BAT_MIN is the minute count Batida.MinutosBatida gives for the date and time
INSERT INTO APO204 (BAT_COD_EMP, BAT_COD_EST, BAT_COD_FUN, BAT_DT_MTO, BAT_DT_BAT_MIN, BAT_FUN_REL, BAT_DT_BAT, BAT_HOR_BAT, BAT_ORI_BAT)
SELECT 1, 1, 1, DATE_FORMAT(d, '%Y%m%d'), DATEDIFF(d, '1600-01-31') * 1440 - (h * 60 + m), 0, DATE_FORMAT(d, '%Y%m%d'), h + m / 100, 'R'
FROM (
    SELECT @dia3 AS d, 8 AS h, 0 AS m UNION ALL SELECT @dia3, 12, 0 UNION ALL SELECT @dia3, 13, 0 UNION ALL SELECT @dia3, 17, 0
    UNION ALL SELECT @dia2, 8, 30 UNION ALL SELECT @dia2, 12, 0 UNION ALL SELECT @dia2, 13, 0 UNION ALL SELECT @dia2, 17, 0
    UNION ALL SELECT @dia1, 8, 0 UNION ALL SELECT @dia1, 12, 0 UNION ALL SELECT @dia1, 13, 0 UNION ALL SELECT @dia1, 18, 30
) AS batidas;

-- A punch registered yesterday through the kiosk, already collected
INSERT INTO APO216 (MCO_COD_EMP, MCO_COD_EST, MCO_COD_FUN, MCO_DT_BAT, MCO_HOR_BAT, MCO_FUN_REL, MCO_SEQ_MTO, MCO_ORI_BAT, MCO_ORI_MTO,
                    MCO_TPO_MTO, MCO_GEO_LOC, MCO_GMT, MCO_JA_COL, MCO_BAT_ALOC, MCO_COD_CRA, MCO_NUM_FAB_REP, MCO_NUM_NSR)
VALUES (1, 1, 1, DATE_FORMAT(@dia1, '%Y%m%d'), 8.00, 0, 0, 'Q', 'Q', 'P', '-23.5505,-46.6333', '-3', 'S', 1, 0, 0, 0);

-- Justification 1 (the late day) is pending; justification 2, on the checked day, is approved
INSERT INTO APO223 (JFU_COD_EMP, JFU_COD_EST, JFU_COD_FUN, JFU_DT_JFU, JFU_HOR_JFU, JFU_COD_JFU, JFU_TPO_JFU, JFU_DES_JFU, JFU_STATUS_JFU,
                    JFU_DT_REG_FUN, JFU_HORA_REG_FUN, JFU_DES_JUS_SUP, JFU_NOME_SUP, JFU_DES_JUS_RH, JFU_NOME_RH)
VALUES (1, 1, 1, DATE_FORMAT(@dia2, '%Y%m%d'), 8.00, 1, 'B', 'Atraso por consulta medica', 'P',
        DATE_FORMAT(@dia2, '%Y%m%d'), 17.10, NULL, NULL, NULL, NULL),
       (1, 1, 1, DATE_FORMAT(@dia3, '%Y%m%d'), 13.00, 2, 'B', 'Saida antecipada para exame', 'A',
        DATE_FORMAT(@dia3, '%Y%m%d'), 17.05, NULL, NULL, NULL, NULL);

-- Hour bank opened at the start of period 1 with 2:00; movements in both periods
INSERT INTO APO211 (BCH_COD_EMP, BCH_COD_EST, BCH_COD_FUN, BCH_DT_BCH, BCH_DT_VEN, BCH_SDO_ANT)
VALUES (1, 1, 1, DATE_FORMAT(@per1_ini, '%Y%m%d'), DATE_FORMAT(@hoje + INTERVAL 180 DAY, '%Y%m%d'), 2.00);

INSERT INTO APO214 (MBH_COD_EMP, MBH_COD_EST, MBH_COD_FUN, MBH_DT_MTO, MBH_SEQ_MTO, MBH_HOR_MTO) VALUES
    (1, 1, 1, DATE_FORMAT(@hoje - INTERVAL 30 DAY, '%Y%m%d'), 1, 1.30),
    (1, 1, 1, DATE_FORMAT(@hoje - INTERVAL 20 DAY, '%Y%m%d'), 1, -0.45),
    (1, 1, 1, DATE_FORMAT(@dia2, '%Y%m%d'), 1, -0.30),
    (1, 1, 1, DATE_FORMAT(@dia1, '%Y%m%d'), 1, 1.30);

-- Payslip of period 1, movement type 1 (monthly payroll)
INSERT INTO FOL221 (MFO_COD_EMP, MFO_COD_EST, MFO_COD_FUN, MFO_PER_MTO, MFO_TPO_MTO, MFO_SAL_FUN, MFO_SAL_FAM, MFO_NUM_FIL,
                    MFO_FXA_IRSA, MFO_FXA_IR13, MFO_FXA_IRFE, MFO_BAS_IRFE, MFO_VAL_IRFE,
                    MFO_VAL_INSA, MFO_VAL_IN13, MFO_ALIQ_INSA, MFO_ALIQ_IN13, MFO_BAS_INSA, MFO_BAS_IN13,
                    MFO_BAS_FGSA, MFO_BAS_FG13, MFO_VAL_FGSA, MFO_VAL_FG13, MFO_BAS_IRSA, MFO_BAS_IR13, MFO_VAL_IRSA, MFO_VAL_IR13)
VALUES (1, 1, 1, 1, 1, 3500.00, 0.00, 0,
        1, 0, 0, 0.00, 0.00,
        315.00, 0.00, 9.00, 0.00, 3500.00, 0.00,
        3500.00, 0.00, 280.00, 0.00, 3185.00, 0.00, 96.31, 0.00);

INSERT INTO FOL244 (MVC_COD_EMP, MVC_COD_EST, MVC_COD_FUN, MVC_PER_MTO, MVC_TPO_MTO, MVC_STS_MTO) VALUES (1, 1, 1, 1, 1, 'S');

INSERT INTO FOL222 (MCF_COD_EMP, MCF_COD_EST, MCF_COD_FUN, MCF_PER_MTO, MCF_TPO_MTO, MCF_COD_EVE, MCF_REF_EVE, MCF_VAL_EVE) VALUES
    (1, 1, 1, 1, 1, 1, 30.00, 3500.00),
    (1, 1, 1, 1, 1, 50, 1.30, 35.80),
    (1, 1, 1, 1, 1, 501, 9.00, 315.00),
    (1, 1, 1, 1, 1, 502, 15.00, 96.31);

INSERT INTO FOL002 (EVE_COD_EMP, EVE_COD_EVE, EVE_DES_EVE) VALUES
    (1, 1, 'SALARIO BASE'),
    (1, 50, 'HORAS EXTRAS 50%'),
    (1, 501, 'INSS'),
    (1, 502, 'IRRF');

-- IRRF bands by period id; column 1 holds the 3rd band, 2 the 1st, 3 the 2nd (see Tributo)
INSERT INTO FOL003 (TRI_PER_TRI, TRI_PER_IRF_1, TRI_PER_IRF_2, TRI_PER_IRF_3, TRI_PER_IRF_4, TRI_PER_IRF_5) VALUES
    (1, 15.00, 0.00, 7.50, 22.50, 27.50),
    (2, 15.00, 0.00, 7.50, 22.50, 27.50);

INSERT INTO NOTIFICACAO (funCodigoEmpresa, funCodigoEstabelecimento, funCodigoFuncionario, ntfTitulo, ntfDescricao,
                         ntfDataHoraNotificacao, ntfDataHoraNotificacaoLida, Status)
VALUES (1, 1, 1, 'Holerite disponivel', 'O holerite do periodo anterior ja pode ser consultado.',
        NOW() - INTERVAL 1 DAY, NULL, 0);

-- A request from employee 1 with the employee's message and an unread reply from HR
INSERT INTO APO227 (SFU_COD_EMP, SFU_COD_EST, SFU_COD_FUN, SFU_NOME_USU, SFU_DT_SFU, SFU_HOR_SFU, SFU_ORI_SFU, SFU_ASSUNTO_SFU, SFU_STATUS_SFU)
VALUES (1, 1, 1, 'MARIA', DATE_FORMAT(@dia2, '%Y%m%d'), 9.15, 'F', 'Correcao de marcacao', 'A');

INSERT INTO APO228 (SIN_COD_SFU, SIN_DT_SIN, SIN_HOR_SIN, SIN_ORI_SIN, SIN_NOME_USU, SIN_CONTEUDO_SIN, SIN_STATUS_LIDO) VALUES
    (1, DATE_FORMAT(@dia2, '%Y%m%d'), 9.15, 'F', 'MARIA', 'Esqueci de registrar a saida do almoco.', 0),
    (1, DATE_FORMAT(@dia1, '%Y%m%d'), 10.40, 'R', 'RH', 'Marcacao ajustada, confira o cartao ponto.', 0);
